/*
 * Fills a shop of ProtoCoin purchases and buys them through the user module. Each activation sets
 * the pre-game layout and rebuilds the shop from the catalog in model.PCItems and the account's
 * owned items: three incognito durations, three SP boost durations and an upgrades reset. Each buy
 * button carries its catalog item in Tag, which the click handlers read back. Successful incognito
 * and boost purchases rebuild the shop so the remaining time shown is current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Cyvavio.Components;
using Cyvavio.Modules.PreGame;
using Cyvavio.Service;
using Cyvavio.Modules.User;

namespace Cyvavio.Modules.PreGame.Views
{
	public partial class ProtoShopPanel : UIPanel
	{
		#region Fields (3) 

/// <summary>
/// Catalog entry for resetting upgrades, kept so the reset click handler can price and buy it.
/// </summary>
PCItemData resetUpgradesItem;
		/// <summary>
		/// The account's owned incognito and boost items, found in refreshShop; null when none is
		/// owned.
		/// </summary>
		UserPCItemData userIncognitoItem;
		UserPCItemData userBoostItem;

		#endregion Fields 

		#region Initialization (3) 

		public ProtoShopPanel() : base()
		{
		}

		public override void Initialize()
		{
			base.Initialize();

			InitializeComponent();
		}

		public override void Deinitialize()
		{
			base.Deinitialize();
		}

		#endregion Initialization 

		#region Methods (3) 

		// Protected Methods (2) 


		protected override void Activated()
		{
			base.Activated();

			model.PreGameModule.PreGameScreen.SetLayout(PreGameScreen.Layout.ProtoShop);

			refreshShop();
		}

		protected override void Deactivated()
		{
			base.Deactivated();
		}

		// Private Methods (1) 

		void refreshShop()
		{
			// With no catalog loaded, nothing on the panel changes.
			if(model.PCItems != null)
			{
				// The three shortest durations, in ascending order, map to buttons 1 to 3; the
				// section is filled only when at least three such entries exist.
				var incognitoModes = model.PCItems.Where(b => b.ItemType == PCItemType.IncognitoMode).OrderBy(b => b.DurationHours).Take(3).ToList();
				if(incognitoModes.Count == 3)
				{
					// Matches each owned item to its catalog entry by id to learn its type; the
					// first owned incognito item wins.
					userIncognitoItem = model.Account.PCItems.FirstOrDefault(i => model.PCItems.FirstOrDefault(p => p.Id == i.PCItemId).ItemType == PCItemType.IncognitoMode);
					if(userIncognitoItem != null)
					{
						// More than 72 hours left shows rounded days, otherwise rounded hours: 100
						// hours left gives 4 days (4.17 rounded), while 50 hours gives 50 hours.
						if((userIncognitoItem.ActiveTo.ConvertToLocalTime() - DateTime.Now).TotalHours > 72)
						{
							txtIncognitoDaysHours.Text = "Days left";
							txtIncognitoTimeLeft.Text = Math.Round((userIncognitoItem.ActiveTo.ConvertToLocalTime()-DateTime.Now).TotalDays).ToString();
						}
						else
						{
							txtIncognitoDaysHours.Text = "Hours left";
							txtIncognitoTimeLeft.Text = Math.Round((userIncognitoItem.ActiveTo.ConvertToLocalTime() - DateTime.Now).TotalHours).ToString();
						}
						txtIncognitoActive.Visibility = Visibility.Visible;
						txtIncognitoAddDays.Visibility = Visibility.Visible;
					}
					else
					{
						txtIncognitoActive.Visibility = Visibility.Collapsed;
						txtIncognitoAddDays.Visibility = Visibility.Collapsed;
					}
					// Parallel lists, so index i ties a button, its price text and its catalog
					// item together.
					var buttons = new List<ButtonBase>() { btnIncognito1, btnIncognito2, btnIncognito3 };
					var texts = new List<TextBlock>() { txtIncognitoCost1, txtIncognitoCost2, txtIncognitoCost3 };
					for(int i = 0; i < incognitoModes.Count; i++)
					{
						buttons[i].Visibility = Visibility.Visible;
						buttons[i].Tag = incognitoModes[i];
						texts[i].Text = incognitoModes[i].Cost.ToString();
					}
				}
				// Same layout as incognito, except that boost entries with zero or negative
				// duration are left out.
				var spBoosts = model.PCItems.Where(b => b.ItemType == PCItemType.SPBoost && b.DurationHours > 0).OrderBy(b => b.DurationHours).Take(3).ToList();
				if(spBoosts.Count == 3)
				{
					userBoostItem = model.Account.PCItems.FirstOrDefault(i => model.PCItems.FirstOrDefault(p => p.Id == i.PCItemId).ItemType == PCItemType.SPBoost);
					if(userBoostItem != null)
					{
						if((userBoostItem.ActiveTo.ConvertToLocalTime() - DateTime.Now).TotalHours > 72)
						{
							txtBoostDaysHours.Text = "Days left";
							txtBoostTimeLeft.Text = Math.Round((userBoostItem.ActiveTo.ConvertToLocalTime() - DateTime.Now).TotalDays).ToString();
						}
						else
						{
							txtBoostDaysHours.Text = "Hours left";
							txtBoostTimeLeft.Text = Math.Round((userBoostItem.ActiveTo.ConvertToLocalTime() - DateTime.Now).TotalHours).ToString();
						}
						txtBoostActive.Visibility = Visibility.Visible;
						txtBoostAddDays.Visibility = Visibility.Visible;
					}
					else
					{
						txtBoostActive.Visibility = Visibility.Collapsed;
						txtBoostAddDays.Visibility = Visibility.Collapsed;
					}
					var buttons = new List<ButtonBase>() { btnBoost1, btnBoost2, btnBoost3 };
					var texts = new List<TextBlock>() { txtBoostCost1, txtBoostCost2, txtBoostCost3 };
					for(int i = 0; i < spBoosts.Count; i++)
					{
						buttons[i].Visibility = Visibility.Visible;
						buttons[i].Tag = spBoosts[i];
						texts[i].Text = spBoosts[i].Cost.ToString();
					}
				}
				// The "upgrades reset" notice hides on every refresh and reappears only after a
				// successful reset.
				txtUpgradesReset.Visibility = Visibility.Collapsed;
                resetUpgradesItem = model.PCItems.FirstOrDefault(i => i.ItemType == PCItemType.ResetUpgrades);
                if(resetUpgradesItem != null)
				{
					txtResetUpgradesCost2.Text = resetUpgradesItem.Cost.ToString();
					btnResetUpgrades2.Visibility = Visibility.Visible;
				}
				else
				{
					btnResetUpgrades2.Visibility = Visibility.Collapsed;
				}
			}
		}

		#endregion Methods 

		private void btnResetUpgrades2_Click(object sender, RoutedEventArgs e)
		{
			// The confirmation text is built from localized parts, with the cost inserted, and
			// passed along with the purchase request.
			model.UserModule.BuyPCItem(resetUpgradesItem, null, string.Format("[%Reset your upgrades for%] {0} [%ProtoCoins%]?".LocalizeParts(), resetUpgradesItem.Cost), new MCUser.BuyPCItem { PCItemId = resetUpgradesItem.Id }, (Response response, bool notEnoughFunds) =>
			{
				if(response.Code == ResponseCode.OK)
				{
					// Removes upgrade spending from the total, floored at zero: 500 spent with 200
					// on upgrades leaves 300, while 100 spent with 200 on upgrades leaves 0.
					if(model.Account.SPSpent >= model.Account.SPSpentUpgrades)
					{
						model.Account.SPSpent -= model.Account.SPSpentUpgrades;
					}
					else
					{
						model.Account.SPSpent = 0;
					}
					model.Account.SPSpentUpgrades = 0;
					model.PreGameModule.PreGameScreen.UpdateSP();
					btnResetUpgrades2.Visibility = Visibility.Collapsed;
					txtUpgradesReset.Visibility = Visibility.Visible;
				}
				else if(!notEnoughFunds)
				{
					// A failure flagged as insufficient funds shows no message here.
					ModalDialog.ShowMessage("Unable to reset upgrades".Localize());
				}
			});
		}

		private void btnIncognito_Click(object sender, RoutedEventArgs e)
		{
			// The catalog item comes from the Tag set in refreshShop; a sender without one does
			// nothing.
			PCItemData item = (sender as FrameworkElement).Tag as PCItemData; 
			if(item != null)
			{
				string alias = tbAlias.Text.Trim();
				// The trimmed alias must be 3 to 20 characters, start with an ASCII letter and
				// continue with word characters, hyphens, dots or spaces; "Al" fails on length,
				// "1abc" on its first character.
				if(alias.Length >= 3 && alias.Length <= 20 && Regex.IsMatch(alias, @"^[A-Za-z][\w\-\. ]+$"))
				{
					model.UserModule.BuyPCItem(item, null, string.Format("[%Become incognito for%] {0} [%ProtoCoins%]?".LocalizeParts(), item.Cost), new MCUser.BuyIncognitoMode { PCItemId = item.Id, Alias = alias }, (Response response, bool notEnoughFunds) =>
					{
						if(response.Code == ResponseCode.OK)
						{
							ModalDialog.ShowMessage("You're now incognito! It is recommended to re-login for this to fully work.".Localize());
							// The local model is marked incognito with the new alias before the SP
							// display, player info and shop are redrawn.
							model.IsIncognito = true;
							model.Alias = alias;
							model.PreGameModule.PreGameScreen.UpdateSP();
							model.PreGameModule.PreGameScreen.PlayerInfoPanel.UpdatePlayerInfo();
							refreshShop();
						}
						else if(!notEnoughFunds)
						{
							if(response.Data != null)
							{
								// Server-supplied error text is localized and shown; without it a
								// generic message appears.
								ModalDialog.ShowMessage(response.Data.ToString().Localize());
							}
							else
							{
								ModalDialog.ShowMessage("Unable to buy item".Localize());
							}
						}
					});
				}
				else
				{
					ModalDialog.ShowMessage("Invalid name");
				}
			}
		}

		private void btnBoost_Click(object sender, RoutedEventArgs e)
		{
			PCItemData item = (sender as FrameworkElement).Tag as PCItemData;
			if(item != null)
			{
				model.UserModule.BuyPCItem(item, null, string.Format("[%Boost your SP for%] {0} [%ProtoCoins%]?".LocalizeParts(), item.Cost), new MCUser.BuyPCItem { PCItemId = item.Id }, (Response response, bool notEnoughFunds) =>
				{
					if(response.Code == ResponseCode.OK)
					{
						model.PreGameModule.PreGameScreen.UpdateSP();
						refreshShop();
					}
					else if(!notEnoughFunds)
					{
						ModalDialog.ShowMessage("Unable to buy item".Localize());
					}
				});
			}
		}

		private void btnAddProtoCoins2_Click(object sender, RoutedEventArgs e)
		{
			// Opens the payment page through the toolbar.
			model.Root.OOBToolbar.Navigate("paystation", null);
		}
	}
}
