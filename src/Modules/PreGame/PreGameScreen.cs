using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cyvavio.Components;
using Cyvavio.Model;
using Cyvavio.Modules.PreGame.Views;
using Cyvavio.Service;

namespace Cyvavio.Modules.PreGame
{
	/// <summary>
	/// The screen shown between sign-in and a game: a bar with the player's name, SP and
	/// ProtoCoins, the area of the current layout, and the map-clone panel and the user card
	/// above it. Home lists the maps, each with a Clone button that opens the clone panel, and
	/// the contacts; hovering a map's creator or a contact opens the user card.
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

		#region Fields (4) 

		/// <summary>
		/// How many maps Home lists.
		/// </summary>
		const int MapsPageSize = 20;
		StackPanel contactList = new StackPanel();
		StackPanel mapList = new StackPanel();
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

			HomePanel = new StackPanel { Margin = new Thickness(6) };
			HomePanel.Children.Add(new TextBlock { Text = "Maps".Localize(), FontWeight = FontWeights.Bold });
			HomePanel.Children.Add(mapList);
			HomePanel.Children.Add(new TextBlock { Text = "Contacts".Localize(), FontWeight = FontWeights.Bold, Margin = new Thickness(0, 12, 0, 0) });
			HomePanel.Children.Add(contactList);
			Grid.SetRow(HomePanel, 1);
			root.Children.Add(HomePanel);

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
			SetLayout(Layout.Main);
		}

		#endregion Initialization 

		#region Properties (6) 

		/// <summary>
		/// The Home layout's area: the maps and the contacts.
		/// </summary>
		public StackPanel HomePanel { get; private set; }

		public MapClonePanel MapClonePanel { get; private set; }

		public PlayerInfoPanel PlayerInfoPanel { get; private set; }

		public ProtoShopPanel ProtoShopPanel { get; private set; }

		/// <summary>
		/// Shows the account's SP and ProtoCoins.
		/// </summary>
		public TextBlock SPText { get; private set; }

		public UserInfoMenu UserInfoMenu { get; private set; }

		#endregion Properties 

		#region Methods (5) 

		// Public Methods (2) 

		/// <summary>
		/// Shows the area of the layout and hides the area of the other one. A panel is visible
		/// before its Activated runs, so the shop setting its own layout when shown does not show
		/// it again. Home asks the server for the maps and lists them and the contacts anew.
		/// </summary>
		public void SetLayout(Layout layout)
		{
			if(layout == Layout.ProtoShop)
			{
				HomePanel.Visibility = Visibility.Collapsed;
				if(!ProtoShopPanel.IsShown)
				{
					ProtoShopPanel.Show();
				}
			}
			else
			{
				if(ProtoShopPanel.IsShown)
				{
					ProtoShopPanel.Hide();
				}
				HomePanel.Visibility = Visibility.Visible;
				listContacts();
				model.Proxy.SendEchoMessage(new MCEditor.GetMaps { PageNum = 1, PageSize = MapsPageSize }, service_GetMapsResponse);
			}
		}

		public void UpdateSP()
		{
			SPText.Text = string.Format("{0}: {1}   {2}: {3}", "SP".Localize(), model.Account.SPSpent, "ProtoCoins".Localize(), model.Account.ProtoCoins);
		}

		// Private Methods (3) 

		void listContacts()
		{
			contactList.Children.Clear();
			foreach(ContactInfo contact in model.UserModule.Contacts)
			{
				StackPanel row = new StackPanel { Orientation = Orientation.Horizontal };
				row.Children.Add(userName(contact.User));
				row.Children.Add(new TextBlock { Text = contact.Type.ToString().Localize() });
				contactList.Children.Add(row);
			}
		}

		/// <summary>
		/// The user's name; hovering it opens the user card at the mouse, as a hover card does.
		/// </summary>
		TextBlock userName(UserInfo user)
		{
			TextBlock name = new TextBlock { Text = user.Name, Margin = new Thickness(0, 0, 12, 0) };
			name.MouseEnter += (s, e) => UserInfoMenu.Show(user, e.GetPosition(null));
			name.MouseLeave += (s, e) => UserInfoMenu.Hide();
			return name;
		}

		void service_GetMapsResponse(Response response)
		{
			mapList.Children.Clear();
			if(response.Code == ResponseCode.OK)
			{
				foreach(MapData map in (IEnumerable<MapData>)response.Data)
				{
					StackPanel row = new StackPanel { Orientation = Orientation.Horizontal };
					row.Children.Add(new TextBlock { Text = map.Name, Margin = new Thickness(0, 0, 12, 0) });
					row.Children.Add(userName(new UserInfo { Id = map.CreatorId, Name = map.CreatorName }));
					Button btnClone = new Button { Content = "Clone".Localize() };
					btnClone.Click += (s, e) =>
					{
						MapClonePanel.SetMap(map);
						MapClonePanel.Show();
					};
					row.Children.Add(btnClone);
					mapList.Children.Add(row);
				}
			}
		}

		#endregion Methods 
	}
}
