using System;
using System.Windows;
using System.Windows.Controls;
using Cyvavio.Components;
using Cyvavio.Model;
using Cyvavio.Modules.PreGame.Views;

namespace Cyvavio.Modules.PreGame
{
	/// <summary>
	/// The screen shown between sign-in and a game: a bar with the player's name, SP and
	/// ProtoCoins, the area of the current layout, and the map-clone panel and the user card
	/// above it. Each panel opens through its own Show().
	/// </summary>
	public class PreGameScreen : UserControl
	{
		#region Enums (1) 

		public enum Layout
		{
			Main,
			ProtoShop
		}

		#endregion Enums 

		#region Fields (1) 

		static ModelLocator model = ModelLocator.GetInstance();

		#endregion Fields 

		#region Initialization (1) 

		public PreGameScreen()
		{
			Grid root = new Grid();
			root.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			root.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

			// The bar: name, SP and ProtoCoins, and the way between the layouts.
			StackPanel bar = new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(6) };
			PlayerInfoPanel = new PlayerInfoPanel();
			SPText = new TextBlock { Margin = new Thickness(0, 0, 12, 0) };
			Button btnMain = new Button { Content = "Home".Localize(), Margin = new Thickness(0, 0, 4, 0) };
			btnMain.Click += (s, e) => SetLayout(Layout.Main);
			Button btnShop = new Button { Content = "ProtoShop".Localize() };
			btnShop.Click += (s, e) => SetLayout(Layout.ProtoShop);
			bar.Children.Add(PlayerInfoPanel);
			bar.Children.Add(SPText);
			bar.Children.Add(btnMain);
			bar.Children.Add(btnShop);
			root.Children.Add(bar);

			ProtoShopPanel = new ProtoShopPanel();
			Grid.SetRow(ProtoShopPanel, 1);
			root.Children.Add(ProtoShopPanel);

			// The clone panel and the card lie over the whole screen, the card on top.
			MapClonePanel = new MapClonePanel();
			Grid.SetRowSpan(MapClonePanel, 2);
			root.Children.Add(MapClonePanel);

			UserInfoMenu = new UserInfoMenu();
			Grid.SetRowSpan(UserInfoMenu, 2);
			root.Children.Add(UserInfoMenu);

			Content = root;
			UpdateSP();
		}

		#endregion Initialization 

		#region Properties (5) 

		public MapClonePanel MapClonePanel { get; private set; }

		public PlayerInfoPanel PlayerInfoPanel { get; private set; }

		public ProtoShopPanel ProtoShopPanel { get; private set; }

		/// <summary>
		/// Shows the account's SP and ProtoCoins.
		/// </summary>
		public TextBlock SPText { get; private set; }

		public UserInfoMenu UserInfoMenu { get; private set; }

		#endregion Properties 

		#region Methods (2) 

		// Public Methods (2) 

		/// <summary>
		/// Shows the panel of the layout and hides the panel of the other one. A panel is
		/// visible before its Activated runs, so the shop setting its own layout when shown does
		/// not show it again.
		/// </summary>
		public void SetLayout(Layout layout)
		{
			if(layout == Layout.ProtoShop)
			{
				if(!ProtoShopPanel.IsShown)
				{
					ProtoShopPanel.Show();
				}
			}
			else if(ProtoShopPanel.IsShown)
			{
				ProtoShopPanel.Hide();
			}
		}

		public void UpdateSP()
		{
			SPText.Text = string.Format("{0}: {1}   {2}: {3}", "SP".Localize(), model.Account.SPSpent, "ProtoCoins".Localize(), model.Account.ProtoCoins);
		}

		#endregion Methods 
	}
}
