/*
 * Shows a hover card for a user. Show places the panel inside the root area and fills CurrentUser
 * with either the given user or, for non-staff viewers of an incognito user, a placeholder. It
 * then loads the avatar and asks the echo service for additional info. The handle of that pending
 * request is kept in additionalUserInfoState, so a later Show can unsubscribe it before its
 * response arrives. Button clicks send contact, mute, warn and reputation messages, and their
 * response handlers update the shared contact list under a lock and call refreshButons so the
 * visible buttons match the new state.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Cyvavio.Service;
using static Cyvavio.Service.MCUser;
using Cyvavio.Service.MCAdmin;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Media;


namespace Cyvavio.Components
{
    public partial class UserInfoMenu : FadingPanel, INotifyPropertyChanged
    {
		#region Pseudo properties

		private UserInfo currentUser;
		private AdditionalUserInfo currentUserAdditional;
		/// <summary>
		/// Handle returned by SendEchoMessage for the outstanding additional-info request, or null
		/// when none is pending. It is cleared in the response handler and replaced before each new
		/// request, so only the latest user's request stays subscribed.
		/// </summary>
		private int? additionalUserInfoState = null;

		/// <summary>
		/// Both setters raise PropertyChanged with the property's name, so XAML bindings against
		/// this control refresh. The string must match the property name.
		/// </summary>
		public UserInfo CurrentUser
		{
			get { return currentUser; }
			set
			{
				currentUser = value;
				RaisePropertyChanged("CurrentUser");
			}
		}

		/// <summary>
		/// Null while a real user's additional info is still pending. The response handler or the
		/// incognito placeholder fills it.
		/// </summary>
		public AdditionalUserInfo CurrentUserAdditional
		{
			get { return currentUserAdditional; }
			set
			{
				currentUserAdditional = value;
				RaisePropertyChanged("CurrentUserAdditional");
			}
		}

		#endregion

		#region Ctor

		public UserInfoMenu()
        {
            InitializeComponent();
			// Binds the XAML to the control itself, so bindings resolve against CurrentUser and
			// CurrentUserAdditional.
			DataContext = this;

			this.AutoBringToTop = false;
			this.FadeOutDuration = 200;
			this.ShowDelay = 700;
			this.HideDelay = 500;

			// Moving the pointer onto the card calls Show again and leaving it calls Hide, both
			// through FadingPanel.
			this.MouseEnter += new MouseEventHandler(OnMouseEnter);
			this.MouseLeave += new MouseEventHandler(OnMouseLeave);
		}

		#endregion

		#region Override

		protected override void Activated()
        {
            base.Activated();
        }

        protected override void Deactivated()
        {
            base.Deactivated();
        }

		#endregion

		#region Public

		public void Show(UserInfo user, Point position)
		{
			// The card is repopulated only when it is collapsed, empty or showing a different
			// user. Showing the same user again while visible only re-shows it, with no new
			// request or avatar load. Horizontal overflow is pulled back inside the root: with
			// root width 800, card width 300 and X 600, 900 > 800, so X becomes 800 - 300 - 10 =
			// 490.
			if (Visibility == Visibility.Collapsed || CurrentUser == null || CurrentUser.Id != user.Id)
			{
				// Check position
				if (position.X + this.Width > UIPanel.model.Root.ActualWidth)
					position.X = UIPanel.model.Root.ActualWidth - this.Width - 10;

				// Vertical overflow flips the card above the point instead of clamping it. With
				// root height 600, card height 200 and Y 500, 700 > 600, so Y becomes 500 - 200 -
				// 10 = 290.
				if (position.Y + this.Height > UIPanel.model.Root.ActualHeight)
					position.Y = position.Y - this.Height - 10;

				// The position is applied as left and top margin, with zero right and bottom.
				this.Margin = new Thickness(position.X, position.Y, 0, 0);

				// Populate
				txtInfo.Visibility = Visibility.Collapsed;

				// Non-staff viewers of an incognito user get a placeholder with only Id, Name and the incognito flag,
				// Elo 1000 and coalition "Incognito". No avatar is loaded and no further info is
				// requested.
				if (user.IsIncognito &&
					UIPanel.model.Account.Position != AccountPosition.Admin &&
					UIPanel.model.Account.Position != AccountPosition.Mod)
				{
					// Drops any in-flight request for an earlier user, so its late response cannot
					// overwrite the placeholder.
					if (additionalUserInfoState != null)
					{
						UIPanel.proxy.UnsubscribeResponse(additionalUserInfoState.Value);
						additionalUserInfoState = null;
					}

					// Populate a fake user
					CurrentUser = 
						new UserInfo () 
						{ 
							Id = user.Id,
							Name = user.Name,
							IsIncognito = true
						};

					CurrentUserAdditional = 
						new AdditionalUserInfo () 
						{
							Elo = 1000,
							Coalition = "Incognito"
						};

					// Rank and Elo details stay hidden for the placeholder. txtCln is shown
					// because the placeholder coalition is non-empty.
					rankEloDetails.Visibility = Visibility.Collapsed;
					imgAvatar.Source = null;
					txtCln.Visibility = Visibility.Visible;
				}
				else
				{
					CurrentUser = user;
					// Cleared so the previous user's details don't linger. rankEloDetails stays
					// collapsed until the response handler shows it.
					CurrentUserAdditional = null;

					txtCln.Visibility = Visibility.Collapsed;
					rankEloDetails.Visibility = Visibility.Collapsed;

					// The avatar URL is built from the first character of the id's text and the id
					// itself. For example, Id 4821 passes '4' and 4821 to the content URL
					// template.
					string url = GameConfig.GetContentUrlString(ContentName.Avatar, new object[] { user.Id.ToString()[0], user.Id });
					imgAvatar.Source = new BitmapImage(new Uri(url, UriKind.RelativeOrAbsolute));

					// Request more info at the end
					if (additionalUserInfoState != null)
						UIPanel.proxy.UnsubscribeResponse(additionalUserInfoState.Value);
					// Unsubscribing first and storing the new handle means only the response for
					// the user now shown reaches service_GetAdditionalUserInfoResponse.
					additionalUserInfoState = UIPanel.proxy.SendEchoMessage(
						new GetAdditionalUserInfo() { UserId = user.Id }, 
						service_GetAdditionalUserInfoResponse);
				}

				// Run in both branches, because the buttons depend on the CurrentUser that was
				// just replaced.
				refreshButons();
			}

			// Runs even when nothing was repopulated, so re-hovering the same user just keeps the
			// card up.
			this.Show(true);
		}

		/// <summary>
		/// With no user, or when the card shows the viewer's own account, every action button is
		/// hidden and only donateRep is shown. Otherwise, donating shows until the user's id is in
		/// DonatedRepUserIds, and mute and warn show only for Admin or Mod viewers. Friend and
		/// enemy are exclusive: a friend gets Remove Friend and no enemy buttons, an enemy gets
		/// Remove Enemy and no friend buttons, and a user who is neither gets both Add buttons.
		/// Ignore toggles independently.
		/// </summary>
		private void refreshButons()
		{
			if (CurrentUser != null && CurrentUser.Id != UIPanel.model.Account.Id)
			{
				if (CurrentUser.Id != UIPanel.model.Account.Id && !UIPanel.model.UserModule.DonatedRepUserIds.Contains(CurrentUser.Id))
				{
					btnDonateRep.Visibility = Visibility.Visible;
					donateRep.Visibility = Visibility.Collapsed;
				}
				else
				{
					btnDonateRep.Visibility = Visibility.Collapsed;
					donateRep.Visibility = Visibility.Visible;
				}

				if (CurrentUser.Id != UIPanel.model.Account.Id &&
					(UIPanel.model.Account.Position == AccountPosition.Admin || UIPanel.model.Account.Position == AccountPosition.Mod))
				{
					btnMute.Visibility = Visibility.Visible;
					btnWarn.Visibility = Visibility.Visible;
				}
				else
				{
					btnMute.Visibility = Visibility.Collapsed;
					btnWarn.Visibility = Visibility.Collapsed;
				}

				// Contacts may hold several entries for one user with different types, so each
				// type is counted separately.
				var myUserContacts = UIPanel.model.UserModule.Contacts.Where((c) => c.User.Id == CurrentUser.Id);
				var isMyFriend = myUserContacts.Count((c) => c.Type == ContactType.Friend) > 0;
				var isMyEnemy = myUserContacts.Count((c) => c.Type == ContactType.Enemy) > 0;
				var isMyIgnored = myUserContacts.Count((c) => c.Type == ContactType.Ignore) > 0;
			    // Incognito users get no friend or enemy buttons, whatever their contact entries.
			    if (CurrentUser.IsIncognito == false && isMyFriend)
			    {
				    btnAddFriend.Visibility = Visibility.Collapsed;
				    btnRemoveFriend.Visibility = Visibility.Visible;

			    }
				else if (CurrentUser.IsIncognito == false && isMyEnemy == false)
			    {
				    btnAddFriend.Visibility = Visibility.Visible;
				    btnRemoveFriend.Visibility = Visibility.Collapsed;
			    }
			    else
			    {
					btnAddFriend.Visibility = Visibility.Collapsed;
					btnRemoveFriend.Visibility = Visibility.Collapsed;
			    }

			    if (CurrentUser.IsIncognito == false && isMyEnemy)
			    {
				    btnAddEnemy.Visibility = Visibility.Collapsed;
				    btnRemoveEnemy.Visibility = Visibility.Visible;

			    }
			    else if (CurrentUser.IsIncognito == false && isMyFriend == false)
			    {
				    btnAddEnemy.Visibility = Visibility.Visible;
				    btnRemoveEnemy.Visibility = Visibility.Collapsed;
			    }
				else
				{
				    btnAddEnemy.Visibility = Visibility.Collapsed;
				    btnRemoveEnemy.Visibility = Visibility.Collapsed;
				}

			    if (isMyIgnored)
			    {
				    btnIgnore.Visibility = Visibility.Collapsed;
				    btnUnignore.Visibility = Visibility.Visible;
			    }
			    else
			    {
				    btnIgnore.Visibility = Visibility.Visible;
				    btnUnignore.Visibility = Visibility.Collapsed;
			    }
			}
			else
			{
				btnDonateRep.Visibility = Visibility.Collapsed;
				donateRep.Visibility = Visibility.Visible;
				btnAddFriend.Visibility = Visibility.Collapsed;
				btnAddEnemy.Visibility = Visibility.Collapsed;
				btnRemoveFriend.Visibility = Visibility.Collapsed;
				btnRemoveEnemy.Visibility = Visibility.Collapsed;
				btnIgnore.Visibility = Visibility.Collapsed;
				btnUnignore.Visibility = Visibility.Collapsed;
				btnMute.Visibility = Visibility.Collapsed;
				btnWarn.Visibility = Visibility.Collapsed;
			}
		}

	    public void Hide()
		{
			this.Hide(true);
		}

		/// <summary>
		/// Collapsing before the fade means a later Show sees Collapsed and repopulates, even for
		/// the same user.
		/// </summary>
		public void HideInstant()
		{
			this.Visibility = Visibility.Collapsed;
			this.Hide(true);
		}

		#endregion

		#region Event handlers

		private void OnMouseEnter(object sender, MouseEventArgs e)
		{
			this.Show(true);
		}

		private void OnMouseLeave(object sender, MouseEventArgs e)
		{
			this.Hide(true);
		}

		private void imgAvatar_ImageFailed(object sender, ExceptionRoutedEventArgs e)
		{
		}

		/// <summary>
		/// The handler adds the contact returned by the server and refreshes the buttons.
		/// </summary>
		private void btnAddFriend_Click(object sender, RoutedEventArgs e)
		{
			if (this.CurrentUser != null)
			{
				UIPanel.proxy.SendEchoMessage(
					new AddFriend
						{
							UserId = CurrentUser.Id,
							UserName = CurrentUser.Name,
							IsEnemy = false
						},
				    service_AddFriendResponse);
			}
		}

		/// <summary>
		/// The same AddFriend message with IsEnemy true records an enemy instead of a friend.
		/// </summary>
		private void btnAddEnemy_Click(object sender, RoutedEventArgs e)
		{
			if (this.CurrentUser != null)
			{
				UIPanel.proxy.SendEchoMessage(
					new AddFriend
						{
							UserId = CurrentUser.Id,
							UserName = CurrentUser.Name,
							IsEnemy = true
						},
				    service_AddEnemyResponse);
			}
		}


		/// <summary>
		/// The response carries the removed user's id. The handler deletes only that user's Friend
		/// entry.
		/// </summary>
		private void btnRemoveFriend_Click(object sender, RoutedEventArgs e)
		{
			if (this.CurrentUser != null)
			{
				UIPanel.proxy.SendEchoMessage(
					new RemoveFriend
						{
							UserId = CurrentUser.Id,
							IsEnemy = false
						},
				    service_RemoveFriendResponse);
			}
		}

		private void btnRemoveEnemy_Click(object sender, RoutedEventArgs e)
		{
			if (this.CurrentUser != null)
			{
				UIPanel.proxy.SendEchoMessage(
					new RemoveFriend
						{
							UserId = CurrentUser.Id,
							IsEnemy = true
						},
				    service_RemoveEnemyResponse);
			}
		}

		private void btnIgnore_Click(object sender, RoutedEventArgs e)
		{
			if (this.CurrentUser != null)
			{
				UIPanel.proxy.SendEchoMessage(
					new AddIgnore
						{
							UserId = CurrentUser.Id,
							UserName = CurrentUser.Name
						},
				    service_AddIgnoreResponse);
			}
		}

		private void btnUnignore_Click(object sender, RoutedEventArgs e)
		{
			if (this.CurrentUser != null)
			{
				UIPanel.proxy.SendEchoMessage(
					new RemoveIgnore { UserId = CurrentUser.Id },
				    service_RemoveIgnoreResponse);
			}
		}

		/// <summary>
		/// The response is discarded, so the card does not change after a mute or warn.
		/// </summary>
		private void btnMute_Click(object sender, RoutedEventArgs e)
		{
			if (this.CurrentUser != null)
			{
			    UIPanel.proxy.SendEchoMessage(
				    new MuteUser
					    {
						    ChannelId = 2,
						    Duration = 15,
						    UserId = CurrentUser.Id
					    },
				    (response) => { return; });
			}
		}

		private void btnWarn_Click(object sender, RoutedEventArgs e)
		{
			if (this.CurrentUser != null)
			{
				UIPanel.proxy.SendEchoMessage(
					new WarnUser
						{
							UserId = CurrentUser.Id
						},
					(response) => { return; });
			}
		}
		
		/// <summary>
		/// The guard repeats the conditions refreshButons uses to show the donate button. Below
		/// Rank 2, a localized dialog is shown and no message is sent.
		/// </summary>
		private void btnDonateRep_Click(object sender, RoutedEventArgs e)
		{
			if (this.CurrentUser != null &&
				this.CurrentUser.Id != UIPanel.model.Account.Id &&
				UIPanel.model.UserModule.DonatedRepUserIds.Contains(this.CurrentUser.Id) == false)
			{
				if (UIPanel.model.Account.Rank < 2)
				{
					new ModalDialog("You can only give reputation after reaching Rank".Localize() + " 2", ModalDialog.DialogButtons.OK).Show();
					return;
				}

				// The id is captured because CurrentUser may point at another user by the time the
				// response arrives. The callback compares against it before bumping Rep.
				int userId = CurrentUser.Id;
				UIPanel.proxy.SendEchoMessage(
					new DonateRep { UserId = userId },
					(response) => {
						// On success the id is recorded so the button disappears, and the shown
						// Rep count goes up by one while the card still shows that user. Buttons
						// are refreshed whatever the response code.
						if (response.Code == ResponseCode.OK)
						{
							UIPanel.model.UserModule.DonatedRepUserIds.Add(userId);
							if (CurrentUserAdditional != null && CurrentUser.Id == userId)
								CurrentUserAdditional.Rep++;
						}

						this.refreshButons();
					});
			}
		}
		
		/// <summary>
		/// Navigates the toolbar to "user" with the id. Incognito users can only be opened this way
		/// by Admin or Mod viewers.
		/// </summary>
		private void avatar_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			if (CurrentUser != null &&
				(CurrentUser.IsIncognito == false ||
				UIPanel.model.Account.Position == AccountPosition.Admin ||
				UIPanel.model.Account.Position == AccountPosition.Mod))
			{
				UIPanel.model.Root.OOBToolbar.Navigate("user", CurrentUser.Id); 
			}
		}

		#endregion

		#region Echo service handlers

		/// <summary>
		/// The handle is cleared first, because this request is no longer pending. Only an OK
		/// response whose Data is AdditionalUserInfo fills the details. AFK takes priority over
		/// location: AFK shows in red, otherwise a non-blank location shows in the dark brush. If
		/// neither applies, txtInfo stays collapsed as Show left it.
		/// </summary>
		private void service_GetAdditionalUserInfoResponse(Response response)
		{
			this.additionalUserInfoState = null;
			if (response.Code == ResponseCode.OK)
			{
				// If Data is not AdditionalUserInfo, this becomes null and the details remain
				// hidden.
				CurrentUserAdditional = response.Data as AdditionalUserInfo;

				if (CurrentUserAdditional != null)
				{
					if (CurrentUserAdditional.IsAFK)
					{
						txtInfo.Text = "AFK".Localize();
						txtInfo.Foreground = Application.Current.Resources["BrushRed"] as Brush;
						txtInfo.Visibility = Visibility.Visible;
					}
					else if (!string.IsNullOrWhiteSpace(CurrentUserAdditional.Location))
					{
						txtInfo.Text = CurrentUserAdditional.Location.LocalizeParts();
						txtInfo.Foreground = Application.Current.Resources["BrushDark"] as Brush;
						txtInfo.Visibility = Visibility.Visible;
					}
					
					// Visible only if not empty
					txtCln.Visibility = 
						string.IsNullOrWhiteSpace(CurrentUserAdditional.Coalition) ? 
						Visibility.Collapsed : Visibility.Visible;	
				
					rankEloDetails.Visibility = Visibility.Visible;
				}
			}
		}

		/// <summary>
		/// Locks on the Contacts collection while adding. The new contact gets "online" as its
		/// last-seen text. If Data is not ContactInfo, the list is unchanged, but the buttons are
		/// still refreshed.
		/// </summary>
		private void service_AddFriendResponse(Response response)
		{
			if (response.Code == ResponseCode.OK)
			{
				lock (UIPanel.model.UserModule.Contacts)
				{
					var contact = response.Data as ContactInfo;
					if (contact != null)
					{
						contact.LastSeenText = "online".Localize();
						UIPanel.model.UserModule.Contacts.Add(contact);
					}
					this.refreshButons();
				}
			}
		}

		/// <summary>
		/// Same as the friend case. The contact's Type, as set by the server, decides that it
		/// counts as an enemy in refreshButons.
		/// </summary>
		private void service_AddEnemyResponse(Response response)
		{
			if (response.Code == ResponseCode.OK)
			{
				lock (UIPanel.model.UserModule.Contacts)
				{
					var contact = response.Data as ContactInfo;
					if (contact != null)
					{
						contact.LastSeenText = "online".Localize();
						UIPanel.model.UserModule.Contacts.Add(contact);
					}
					this.refreshButons();
				}
			}
		}

		private void service_RemoveFriendResponse(Response response)
		{
			if (response.Code == ResponseCode.OK)
			{
				lock (UIPanel.model.UserModule.Contacts)
				{
					// Data is converted to an int id. Only the first entry with that id and type
					// Friend is removed, so entries of other types for the same user stay.
					int removedUserId = Convert.ToInt32(response.Data);
					var contact = UIPanel.model.UserModule.Contacts.FirstOrDefault((c) => c.User.Id == removedUserId && c.Type == ContactType.Friend);
					if (contact != null)
						UIPanel.model.UserModule.Contacts.Remove(contact);
					this.refreshButons();
				}
			}
		}

		private void service_RemoveEnemyResponse(Response response)
		{
			if (response.Code == ResponseCode.OK)
			{
				lock (UIPanel.model.UserModule.Contacts)
				{
					int removedUserId = Convert.ToInt32(response.Data);
					// Removes only the Enemy entry, leaving any Ignore entry for the same user.
					var contact = UIPanel.model.UserModule.Contacts.FirstOrDefault((c) => c.User.Id == removedUserId && c.Type == ContactType.Enemy);
					if (contact != null)
						UIPanel.model.UserModule.Contacts.Remove(contact);
					this.refreshButons();
				}
			}
		}

		private void service_AddIgnoreResponse(Response response)
		{
			if (response.Code == ResponseCode.OK)
			{
				lock (UIPanel.model.UserModule.Contacts)
				{
					var contact = response.Data as ContactInfo;
					if (contact != null)
					{
						contact.LastSeenText = "online".Localize();
						UIPanel.model.UserModule.Contacts.Add(contact);
					}
					this.refreshButons();
				}
			}
		}

		private void service_RemoveIgnoreResponse(Response response)
		{
			if (response.Code == ResponseCode.OK)
			{
				lock (UIPanel.model.UserModule.Contacts)
				{
					int removedUserId = Convert.ToInt32(response.Data);
					// Removes only the Ignore entry, leaving any friend or enemy entry for the
					// same user.
					var contact = UIPanel.model.UserModule.Contacts.FirstOrDefault((c) => c.User.Id == removedUserId && c.Type == ContactType.Ignore);
					if (contact != null)
						UIPanel.model.UserModule.Contacts.Remove(contact);
					this.refreshButons();
				}
			}
		}

		#endregion

		#region INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		private void RaisePropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
