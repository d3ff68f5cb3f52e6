using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Threading;
using Cyvavio.Components;
using Cyvavio.Modules.PreGame;
using Cyvavio.Modules.PreGame.Views;
using Cyvavio.Service;
using GameServer;
using Xunit;

namespace Cyvavio.Tests
{
	// The pre-game screen's clone panel, shop and user card, used as a user would.
	public class PreGameTests
	{
		static World World
		{
			get { return TestApp.Server.World; }
		}

		static PreGameScreen Screen
		{
			get { return TestApp.Model.PreGameModule.PreGameScreen; }
		}

		static T Find<T>(FrameworkElement panel, string name)
		{
			return (T)panel.FindName(name);
		}

		static void Click(FrameworkElement panel, string name)
		{
			Find<Button>(panel, name).PerformClick();
		}

		static ModalDialog Answer(bool ok)
		{
			// Clicks OK or Cancel on the most recently added open dialog and returns that dialog
			// so its message can be checked. Last throws if no dialog is open.
			ModalDialog dialog = TestApp.OpenDialogs.Last();
			(ok ? dialog.OKButton : dialog.CancelButton).PerformClick();
			return dialog;
		}

		static string LastNavigation
		{
			// The URI of the newest recorded navigation, or null when none has been recorded.
			get { return HtmlPage.Window.Navigations.Count > 0 ? HtmlPage.Window.Navigations.Last().Key.ToString() : null; }
		}

		// Home's rows: a map's name, its creator and its Clone button; a contact's name and type.
		static IEnumerable<StackPanel> HomeRows
		{
			get { return Screen.HomePanel.Children.OfType<StackPanel>().SelectMany(list => list.Children.OfType<StackPanel>()); }
		}

		static TextBlock HomeText(string text)
		{
			// Returns the first TextBlock in any Home row whose text matches exactly. First throws
			// if there is none.
			return HomeRows.SelectMany(row => row.Children.OfType<TextBlock>()).First(t => t.Text == text);
		}

		static MapClonePanel ShowClonePanel(string name)
		{
			((Button)((StackPanel)HomeText("World").Parent).Children.Last()).PerformClick();
			MapClonePanel panel = Screen.MapClonePanel;
			Find<TextBox>(panel, "txtNewMapName").Text = name;
			return panel;
		}

		static void ClickClone(MapClonePanel panel)
		{
			((Button)((StackPanel)((StackPanel)Find<TextBox>(panel, "txtNewMapName").Parent).Children.Last()).Children[0]).PerformClick();
		}

		[Fact]
		public void CloneLoadsEditorAndUnloadsPreGame()
		{
			TestApp.SignIn("Player");
			MapClonePanel panel = ShowClonePanel("Player's Isles");
			// Category index 1 is expected to become CategoryId 2 in the editor's map data.
			Find<ComboBox>(panel, "comboCategory").SelectedItem = TestApp.Model.MapCategories[1];
			Assert.Equal("World", Find<TextBox>(panel, "txtOriginalMapName").Text);
			// Without the outlines nothing is downloaded, so the editor is built before the click returns.
			Find<CheckBox>(panel, "checkCloneMap").PerformClick();
			try
			{
				ClickClone(panel);

				Assert.True(TestApp.Model.GameModule.Loaded);
				Assert.False(TestApp.Model.PreGameModule.Loaded);
				Assert.DoesNotContain(Screen, TestApp.Model.Root.ScreenContainer.Children);
				Assert.False(panel.IsShown);
				Assert.True(TestApp.Model.GameModule.GameLoader.GameIsLoaded);
				Assert.True(TestApp.Model.GameModule.IsEditor);
				// The expected values are the name, category 2, CloneUnits left at true and
				// CloneMap false after the checkbox was unticked.
				Assert.Equal(new object[] { "Player's Isles", 2, true, false }, new object[] { TestApp.Model.GameModule.MapData.Name, TestApp.Model.GameModule.MapData.CategoryId, TestApp.Model.GameModule.CloneOptions.CloneUnits, TestApp.Model.GameModule.CloneOptions.CloneMap });

				TestApp.SignIn("Player");
				// After a fresh sign-in, the new map is the second Home row, shown with its
				// creator.
				Assert.Equal(new[] { "World", "Commander", "Player's Isles", "Player" }, HomeRows.Take(2).SelectMany(row => row.Children.OfType<TextBlock>()).Select(t => t.Text));
			}
			finally
			{
				// Removes every map with CreatorId 7 from the shared World.
				World.Maps.RemoveAll(m => m.CreatorId == 7);
			}
		}

		[Fact]
		public void CloneRefusalsShowTheirDialogs()
		{
			TestApp.SignIn("Player");
			// Player is first given a clone directly on the server, so the next attempt is refused
			// with an offer naming the premium and map packs.
			MapRecord owned = World.CloneMap(World.FindMap(World.WorldMapId), new CloneOptions { Name = "Owned", CategoryId = 1 }, World.FindAccount("Player"));
			try
			{
				// A name of only spaces is refused as empty.
				MapClonePanel panel = ShowClonePanel("  ");
				ClickClone(panel);
				Assert.Equal("Name cannot be empty", Answer(true).Message);

				Find<TextBox>(panel, "txtNewMapName").Text = "Second";
				ClickClone(panel);
				string premium = Answer(true).Message;
				Assert.Contains("premium pack", premium);
				Assert.Contains("map pack", premium);
			}
			finally
			{
				World.Maps.Remove(owned);
			}

			TestApp.SignIn("Guest1");
			// A guest is refused, and the pre-game module stays loaded.
			ClickClone(ShowClonePanel("Guest map"));
			Assert.Equal("Guests cannot create maps", Answer(true).Message);
			Assert.True(TestApp.Model.PreGameModule.Loaded);
		}

		[Fact]
		public void ShopShowsItemsByDurationAndTimeLeft()
		{
			UserAccount ace = World.FindAccount("Ace");
			// A boost ending in 50.2 hours is shown as 50 whole hours left.
			OwnedItem boost = new OwnedItem { PCItemId = 22, ActiveTo = DateTime.UtcNow.AddHours(50.2) };
			ace.Items.Add(boost);
			try
			{
				TestApp.SignIn("Ace");
				// Ace is shown under its alias, Shadow.
				Assert.Equal("Shadow", Screen.PlayerInfoPanel.NameText.Text);
				// The shop layout hides Home, and the Main layout brings it back.
				Screen.SetLayout(PreGameScreen.Layout.ProtoShop);
				ProtoShopPanel shop = Screen.ProtoShopPanel;

				Assert.True(shop.IsShown);
				Assert.Equal(Visibility.Collapsed, Screen.HomePanel.Visibility);
				Assert.Equal(new[] { "100", "500", "1500", "50", "250", "800", "300" }, new[] { "txtIncognitoCost1", "txtIncognitoCost2", "txtIncognitoCost3", "txtBoostCost1", "txtBoostCost2", "txtBoostCost3", "txtResetUpgradesCost2" }.Select(n => Find<TextBlock>(shop, n).Text));
				Assert.All(new[] { "btnIncognito1", "btnIncognito2", "btnIncognito3", "btnBoost1", "btnBoost2", "btnBoost3", "btnResetUpgrades2", "txtIncognitoActive", "txtBoostActive" }, n => Assert.Equal(Visibility.Visible, Find<FrameworkElement>(shop, n).Visibility));
				Assert.Equal(new[] { "Days left", "4", "Hours left", "50" }, new[] { "txtIncognitoDaysHours", "txtIncognitoTimeLeft", "txtBoostDaysHours", "txtBoostTimeLeft" }.Select(n => Find<System.Windows.Documents.Run>(shop, n).Text));

				Screen.SetLayout(PreGameScreen.Layout.Main);
				Assert.False(shop.IsShown);
				Assert.Equal(Visibility.Visible, Screen.HomePanel.Visibility);
			}
			finally
			{
				ace.Items.Remove(boost);
			}
		}

		[Fact]
		public void ShopBuysIncognitoBoostAndUpgradesReset()
		{
			UserAccount player = World.FindAccount("Player");
			// 450 coins pays for incognito at 100, boost at 50 and the upgrades reset at 300,
			// which leaves 0.
			TestApp.Server.CreditCoins("Player", 450);
			try
			{
				TestApp.SignIn("Player");
				Screen.SetLayout(PreGameScreen.Layout.ProtoShop);
				ProtoShopPanel shop = Screen.ProtoShopPanel;
				// "Al" is refused as an invalid name. " Al_1 " is accepted in trimmed form.
				Find<TextBox>(shop, "tbAlias").Text = "Al";
				Click(shop, "btnIncognito1");
				Assert.Equal("Invalid name", Answer(true).Message);

				Find<TextBox>(shop, "tbAlias").Text = " Al_1 ";
				Click(shop, "btnIncognito1");
				// Two dialogs follow, both accepted: a confirmation naming the cost of 100, then a
				// result mentioning incognito.
				Assert.Contains("100", Answer(true).Message);
				Assert.Contains("incognito", Answer(true).Message);
				// The alias reaches the model, the name panel and the server account, and the
				// coins drop to 450 - 100 = 350.
				Assert.Equal(new object[] { true, "Al_1", "Al_1", "Al_1", 350 }, new object[] { TestApp.Model.IsIncognito, TestApp.Model.Alias, Screen.PlayerInfoPanel.NameText.Text, player.Alias, TestApp.Model.Account.ProtoCoins });
				Assert.Equal(Visibility.Visible, Find<TextBlock>(shop, "txtIncognitoActive").Visibility);

				Click(shop, "btnBoost1");
				Answer(true);
				Assert.Equal(Visibility.Visible, Find<TextBlock>(shop, "txtBoostActive").Visibility);
				Assert.Equal(300, TestApp.Model.Account.ProtoCoins);

				// The reset subtracts the 45 spent on upgrades from the 120 spent, giving 75. It
				// costs the last 300 coins and hides its own button.
				Click(shop, "btnResetUpgrades2");
				Answer(true);
				Assert.Equal(new object[] { 75, 0, 0, Visibility.Visible, Visibility.Collapsed }, new object[] { TestApp.Model.Account.SPSpent, TestApp.Model.Account.SPSpentUpgrades, TestApp.Model.Account.ProtoCoins, Find<TextBlock>(shop, "txtUpgradesReset").Visibility, Find<Button>(shop, "btnResetUpgrades2").Visibility });
				Assert.Contains("SP: 75", Screen.SPText.Text);
				Assert.Empty(TestApp.OpenDialogs);
			}
			finally
			{
				// Restores the seeded account values.
				player.ProtoCoins = 0;
				player.Items.Clear();
				player.Alias = null;
				player.SPSpent = 120;
				player.SPSpentUpgrades = 45;
			}
		}

		[Fact]
		public void ShopWithoutCoinsOffersPayStationAndResetStopsAtZero()
		{
			UserAccount player = World.FindAccount("Player");
			// An SPSpent of 10 is less than the 45 spent on upgrades.
			player.SPSpent = 10;
			TestApp.Server.CreditCoins("Player", 300);
			try
			{
				TestApp.SignIn("Player");
				Screen.SetLayout(PreGameScreen.Layout.ProtoShop);
				ProtoShopPanel shop = Screen.ProtoShopPanel;
				Find<TextBox>(shop, "tbAlias").Text = "Shady";
				// Tier 3 costs 1500, more than the 300 coins held. Accepting the refusal opens the
				// paystation, and nothing is bought.
				Click(shop, "btnIncognito3");
				Assert.Contains("enough ProtoCoins", Answer(true).Message);
				Assert.EndsWith("paystation", LastNavigation);
				Assert.Equal(new object[] { 300, false, null }, new object[] { player.ProtoCoins, TestApp.Model.IsIncognito, player.Alias });

				// The reset would give 10 - 45, so SPSpent stops at 0 instead.
				Click(shop, "btnResetUpgrades2");
				Answer(true);
				Assert.Equal(new[] { 0, 0, 0 }, new[] { TestApp.Model.Account.SPSpent, TestApp.Model.Account.SPSpentUpgrades, player.SPSpent });

				HtmlPage.Window.Navigations.Clear();
				// Adding coins opens the paystation in a new window, "_blank".
				Click(shop, "btnAddProtoCoins2");
				Assert.Equal(new KeyValuePair<Uri, string>(new Uri(GameConfig.SiteAddress + "paystation"), "_blank"), HtmlPage.Window.Navigations.Last());
			}
			finally
			{
				player.ProtoCoins = 0;
				player.SPSpent = 120;
				player.SPSpentUpgrades = 45;
			}
		}

		// Hovers a name in Home until the card shows, then moves onto the card.
		static UserInfoMenu ShowCard(string name)
		{
			UserInfoMenu card = Screen.UserInfoMenu;
			// Leaving the card first clears any card left from an earlier call. An 800 ms hover is
			// long enough to show the card, while the next test shows 300 ms is not. Entering the
			// card keeps it open after the name is left.
			card.RaiseMouseLeave(new Point(5, 5));
			HomeText(name).RaiseMouseEnter(new Point(900, 700));
			HostClock.Advance(TimeSpan.FromMilliseconds(800));
			HomeText(name).RaiseMouseLeave(new Point(900, 700));
			card.RaiseMouseEnter(new Point(5, 5));
			Assert.Equal(Visibility.Visible, card.Visibility);
			return card;
		}

		static string[] Shown(UserInfoMenu card)
		{
			// Lists, in a fixed order, which of the card's optional parts are visible, so
			// assertions can compare them.
			return new[] { "txtCln", "rankEloDetails", "btnAddFriend", "btnRemoveFriend", "btnAddEnemy", "btnRemoveEnemy", "btnIgnore", "btnUnignore", "btnWarn", "btnMute", "btnDonateRep", "donateRep" }.Where(n => Find<FrameworkElement>(card, n).Visibility == Visibility.Visible).ToArray();
		}

		[Fact]
		public void HoverCardWaitsForTheMouseAndStaysWhileItIsOnTheCard()
		{
			TestApp.SignIn("Player");
			UserInfoMenu card = Screen.UserInfoMenu;
			// Hovering for 300 ms and then leaving shows no card, even a second later.
			HomeText("Newbie").RaiseMouseEnter(new Point(5, 5));
			HostClock.Advance(TimeSpan.FromMilliseconds(300));
			HomeText("Newbie").RaiseMouseLeave(new Point(5, 5));
			HostClock.Advance(TimeSpan.FromMilliseconds(1000));
			Assert.Equal(Visibility.Collapsed, card.Visibility);

			ShowCard("Newbie");
			// The card stays while the mouse is on it and is gone within a second of leaving it.
			HostClock.Advance(TimeSpan.FromMilliseconds(1000));
			Assert.Equal(Visibility.Visible, card.Visibility);
			card.RaiseMouseLeave(new Point(5, 5));
			HostClock.Advance(TimeSpan.FromMilliseconds(1000));
			Assert.Equal(Visibility.Collapsed, card.Visibility);
		}

		[Fact]
		public void CardFetchesCoalitionEloAndAfkOrLocation()
		{
			ServiceConnection veteran = new ServiceConnection(GameConfig.ServiceAddress);
			// This second connection signs Veteran in, so the card shows Veteran's location as
			// Lobby. Once it closes, the info line collapses.
			veteran.Ready += () => veteran.SendMessage(new MCGlobal.SignIn { Login = "Veteran", Hash = TestApp.HashOf("Veteran") });
			veteran.Open();
			MapRecord watchtower = World.CloneMap(World.FindMap(World.WorldMapId), new CloneOptions { Name = "Watchtower", CategoryId = 1 }, World.FindAccount("Sentinel"));
			try
			{
				TestApp.SignIn("Player");
				// The mouse point in root coordinates, used to check the card's placement.
				Point mouse = HomeText("Veteran").TransformToVisual(null).Transform(new Point(900, 700));
				UserInfoMenu card = ShowCard("Veteran");
				// The expected margin puts the card's left edge 280 + 10 left of the 1024 edge,
				// and its top 170 + 10 above the mouse.
				Assert.Equal(new Thickness(1024 - 280 - 10, mouse.Y - 170 - 10, 0, 0), card.Margin);
				Assert.Equal(new[] { "Blue Fox", "1500", "Lobby" }, new[] { Find<TextBlock>(card, "txtCln").Text, ((TextBlock)Find<StackPanel>(card, "rankEloDetails").Children[1]).Text, Find<TextBlock>(card, "txtInfo").Text });
				Assert.Equal(new[] { "txtCln", "rankEloDetails", "btnRemoveFriend", "btnIgnore", "donateRep" }, Shown(card));
				Assert.Equal(Visibility.Visible, Find<TextBlock>(card, "txtInfo").Visibility);
				Find<Image>(card, "imgAvatar").RaiseMouseLeftButtonUp(new Point(5, 5));
				// Clicking the avatar navigates to the user page for id 5.
				Assert.Equal(GameConfig.SiteAddress + "user/5", LastNavigation);

				card = ShowCard("Sentinel");
				Assert.Equal(new[] { "Blue Fox", "AFK" }, new[] { Find<TextBlock>(card, "txtCln").Text, Find<TextBlock>(card, "txtInfo").Text });
				veteran.Close(null);
				Assert.Equal(Visibility.Collapsed, Find<TextBlock>(ShowCard("Veteran"), "txtInfo").Visibility);
				card = ShowCard("Newbie");
				// Newbie is Player's enemy, so the card offers Remove Enemy instead of the friend
				// buttons.
				Assert.Equal(new[] { "rankEloDetails", "btnRemoveEnemy", "btnIgnore", "btnDonateRep" }, Shown(card));
			}
			finally
			{
				veteran.Close(null);
				World.Maps.Remove(watchtower);
			}
		}

		[Fact]
		public void IncognitoCardIsPlaceholderButStaffSeeAllAndMayWarn()
		{
			string[] viewers = { "Player", "Warden", "Commander" };
			foreach (string viewer in viewers)
			{
				// Each viewer is made a friend of user 6 before viewing Shadow's card. The finally
				// block removes these contacts.
				World.FindAccount(viewer).Contacts.Add(new Contact { UserId = 6, Type = ContactType.Friend });
			}
			try
			{
				TestApp.SignIn("Player");
				HtmlPage.Window.Navigations.Clear();
				UserInfoMenu card = ShowCard("Shadow");
				Find<Image>(card, "imgAvatar").RaiseMouseLeftButtonUp(new Point(5, 5));
				// Player sees a placeholder: "Incognito", Elo 1000, no avatar, no navigation on
				// click, and no friend button even though the contact exists.
				Assert.Equal(new object[] { "Incognito", 1000, null, null }, new object[] { Find<TextBlock>(card, "txtCln").Text, card.CurrentUserAdditional.Elo, Find<Image>(card, "imgAvatar").Source, LastNavigation });
				Assert.Equal(new[] { "txtCln", "btnIgnore", "btnDonateRep" }, Shown(card));

				UserAccount ace = World.FindAccount("Ace");
				int warnings = ace.Warnings;
				// Staff see the real Elo of 1450, get Warn and Mute, and can open user/6. Each
				// Warn adds one warning to Ace, two in total.
				foreach (string staff in new[] { "Warden", "Commander" })
				{
					TestApp.SignIn(staff);
					card = ShowCard("Shadow");
					Assert.Equal("1450", ((TextBlock)Find<StackPanel>(card, "rankEloDetails").Children[1]).Text);
					Assert.Equal(new[] { "rankEloDetails", "btnIgnore", "btnWarn", "btnMute", "btnDonateRep" }, Shown(card));
					Find<Image>(card, "imgAvatar").RaiseMouseLeftButtonUp(new Point(5, 5));
					Assert.EndsWith("user/6", LastNavigation);
					Click(card, "btnWarn");
				}
				// A card for the signed-in user's own name shows no buttons.
				Assert.Equal(new[] { "txtCln", "rankEloDetails", "donateRep" }, Shown(ShowCard("Commander")));
				Assert.Equal(warnings + 2, ace.Warnings);
				ace.Warnings = warnings;
			}
			finally
			{
				foreach (string viewer in viewers)
				{
					World.FindAccount(viewer).Contacts.RemoveAll(c => c.UserId == 6);
				}
			}
		}

		[Fact]
		public void CardAddsAndRemovesContacts()
		{
			// A copy of Player's contacts, put back in the finally block.
			List<Contact> saved = World.FindAccount("Player").Contacts.ToList();
			try
			{
				TestApp.SignIn("Player");
				UserInfoMenu card = ShowCard("Veteran");
				List<string> steps = new List<string>();
				foreach (string button in new[] { "btnRemoveFriend", "btnAddEnemy", "btnRemoveEnemy", "btnAddFriend", "btnIgnore", "btnUnignore" })
				{
					Click(card, button);
					steps.Add(string.Join(",", Shown(card).Where(n => n.StartsWith("btn") && n != "btnDonateRep")));
				}
				Assert.Equal(new[] { "btnAddFriend,btnAddEnemy,btnIgnore", "btnRemoveEnemy,btnIgnore", "btnAddFriend,btnAddEnemy,btnIgnore", "btnRemoveFriend,btnIgnore", "btnRemoveFriend,btnUnignore", "btnRemoveFriend,btnIgnore" }, steps);
				// Veteran ends as a friend again and Newbie is still an enemy. Sorting in
				// descending order lists Veteran first.
				Assert.Equal(new[] { "Veteran:Friend", "Newbie:Enemy" }, TestApp.Model.UserModule.Contacts.Select(c => c.User.Name + ":" + c.Type).OrderByDescending(s => s));
			}
			finally
			{
				World.FindAccount("Player").Contacts.Clear();
				World.FindAccount("Player").Contacts.AddRange(saved);
			}
		}

		[Fact]
		public void ReputationIsGivenOnceAndNotBelowRankTwo()
		{
			UserAccount commander = World.FindAccount("Commander");
			try
			{
				TestApp.SignIn("Newbie");
				// A user below rank 2 is refused, and the rep stays at 0.
				Click(ShowCard("Commander"), "btnDonateRep");
				Assert.Contains("Rank 2", Answer(true).Message);
				Assert.Equal(0, commander.Rep);

				TestApp.SignIn("Player");
				UserInfoMenu card = ShowCard("Commander");
				// Player's donation raises the rep to 1 on both the server and the card. The count
				// replaces the button, and no dialog is left open.
				Click(card, "btnDonateRep");
				Assert.Equal(new object[] { 1, 1, "1" }, new object[] { commander.Rep, card.CurrentUserAdditional.Rep, ((TextBlock)Find<StackPanel>(card, "donateRep").Children[1]).Text });
				Assert.Contains("donateRep", Shown(card));
				Assert.DoesNotContain("btnDonateRep", Shown(card));
				Assert.Empty(TestApp.OpenDialogs);
			}
			finally
			{
				// Resets Commander's rep and removes id 1 from Player's donated list.
				commander.Rep = 0;
				World.FindAccount("Player").DonatedRepUserIds.Remove(1);
			}
		}
	}
}
