using System;
using System.Windows;
using System.Windows.Controls;
using Cyvavio.Model;

namespace Cyvavio.Modules.PreGame
{
	/// <summary>
	/// Shows the signed-in player's name on the pre-game screen, or the alias while the player
	/// is incognito.
	/// </summary>
	public class PlayerInfoPanel : UserControl
	{
		#region Fields (1) 

		static ModelLocator model = ModelLocator.GetInstance();

		#endregion Fields 

		#region Initialization (1) 

		public PlayerInfoPanel()
		{
			NameText = new TextBlock { FontWeight = FontWeights.Bold, Margin = new Thickness(0, 0, 12, 0) };
			Content = NameText;
			UpdatePlayerInfo();
		}

		#endregion Initialization 

		#region Properties (1) 

		public TextBlock NameText { get; private set; }

		#endregion Properties 

		#region Methods (1) 

		// Public Methods (1) 

		public void UpdatePlayerInfo()
		{
			NameText.Text = model.IsIncognito ? model.Alias : model.Account.Login;
		}

		#endregion Methods 
	}
}
