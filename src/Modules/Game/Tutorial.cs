/*
 * Tutorial steps whose implicit values run from 0 for Welcome to 10 for PlayersMenu, set by
 * declaration order.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Cyvavio.Modules.Game
{
	//do not change order
	public enum Tutorial
	{
		Welcome,
		CountriesAndCities,
		BuyingTroops,
		MovingTroops,
		Attacking,
		Combat,
		Combat2,
		Interface,
		CitiesMenu,
		FinancesMenu,
		PlayersMenu
	}
}
