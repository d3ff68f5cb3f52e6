// Stand-in for the game's server: sign-in, the ProtoShop and the users' dealings with each other
// (contacts, reputation, and the staff's mute and warn).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Cyvavio.Service;
using Cyvavio.Service.MCAdmin;

namespace GameServer
{
	public partial class Server
	{
		#region Sign-in

		/// <summary>
		/// Login and hash must match an account. The session then belongs to that account; an
		/// older session of the same account is dropped.
		/// </summary>
		private Response SignIn(Session session, MCGlobal.SignIn msg)
		{
			UserAccount account = World.FindAccount(msg.Login);
			if (account == null || !string.Equals(account.Hash, msg.Hash, StringComparison.OrdinalIgnoreCase))
				return Failed("Wrong login or password");

			foreach (Session old in sessions.Values.Where(s => s.AccountId == account.Id && s != session).ToList())
				sessions.Remove(old.Id);

			session.AccountId = account.Id;
			session.Location = "[%Lobby%]";
			return Ok(ToAccountInfo(account));
		}

		#endregion

		#region ProtoShop

		private Response BuyPCItem(UserAccount account, MCUser.BuyPCItem msg)
		{
			ShopItem item = World.FindShopItem(msg.PCItemId);
			if (item == null)
				return Failed("Unknown item");
			if (item.ItemType == PCItemType.IncognitoMode)
				return Failed("Incognito mode needs an alias");

			return Buy(account, item);
		}

		/// <summary>
		/// The alias rule is the shop's own: 3 to 20 characters, a letter first. An alias may not
		/// be another user's login or alias.
		/// </summary>
		private Response BuyIncognitoMode(UserAccount account, MCUser.BuyIncognitoMode msg)
		{
			ShopItem item = World.FindShopItem(msg.PCItemId);
			if (item == null || item.ItemType != PCItemType.IncognitoMode)
				return Failed("Unknown item");

			string alias = (msg.Alias ?? "").Trim();
			if (alias.Length < 3 || alias.Length > 20 || !Regex.IsMatch(alias, @"^[A-Za-z][\w\-\. ]+$"))
				return Failed("Invalid alias");
			if (World.Accounts.Any(a => a != account && (string.Equals(a.Login, alias, StringComparison.OrdinalIgnoreCase) || string.Equals(a.Alias, alias, StringComparison.OrdinalIgnoreCase))))
				return Failed("Alias is already taken");

			Response answer = Buy(account, item);
			if (answer.Code == ResponseCode.OK)
				account.Alias = alias;
			return answer;
		}

		/// <summary>
		/// Takes the cost from the account's ProtoCoins. A timed item runs until its duration
		/// after the later of now and the end of the same kind of item the user has; resetting
		/// upgrades takes the upgrade SP off the SP spent.
		/// </summary>
		private Response Buy(UserAccount account, ShopItem item)
		{
			if (account.ProtoCoins < item.Cost)
				return Failed(NotEnoughProtoCoins);

			account.ProtoCoins -= item.Cost;

			if (item.ItemType == PCItemType.ResetUpgrades)
			{
				account.SPSpent = Math.Max(0, account.SPSpent - account.SPSpentUpgrades);
				account.SPSpentUpgrades = 0;
			}
			else
			{
				DateTime now = DateTime.UtcNow;
				OwnedItem owned = account.Items.FirstOrDefault(i => ItemTypeOf(i) == item.ItemType);
				if (owned == null)
				{
					owned = new OwnedItem();
					account.Items.Add(owned);
				}
				owned.PCItemId = item.Id;
				owned.ActiveTo = (owned.ActiveTo > now ? owned.ActiveTo : now).AddHours(item.DurationHours);
			}

			return Ok(ToAccountInfo(account));
		}

		#endregion

		#region Users

		private Response GetAdditionalUserInfo(UserAccount account, MCUser.GetAdditionalUserInfo msg)
		{
			UserAccount user = World.FindAccount(msg.UserId);
			if (user == null)
				return Failed("User not found");
			if (IsIncognito(user) && user != account && !IsStaff(account))
				return Failed("User is incognito");

			Session session = FindSession(user.Id);
			return Ok(new AdditionalUserInfo
			{
				Elo = user.Elo,
				Coalition = user.Coalition,
				Rep = user.Rep,
				IsAFK = user.IsAFK,
				Location = session != null ? session.Location : null
			});
		}

		/// <summary>
		/// Friend and enemy exclude each other: one has to be removed before adding the other.
		/// </summary>
		private Response AddFriend(UserAccount account, MCUser.AddFriend msg)
		{
			ContactType other = msg.IsEnemy ? ContactType.Friend : ContactType.Enemy;
			if (account.Contacts.Any(c => c.UserId == msg.UserId && c.Type == other))
				return Failed(msg.IsEnemy ? "Remove this user from your friends first" : "Remove this user from your enemies first");

			return AddContact(account, msg.UserId, msg.IsEnemy ? ContactType.Enemy : ContactType.Friend);
		}

		private Response RemoveFriend(UserAccount account, MCUser.RemoveFriend msg)
		{
			return RemoveContact(account, msg.UserId, msg.IsEnemy ? ContactType.Enemy : ContactType.Friend);
		}

		private Response AddIgnore(UserAccount account, MCUser.AddIgnore msg)
		{
			return AddContact(account, msg.UserId, ContactType.Ignore);
		}

		private Response RemoveIgnore(UserAccount account, MCUser.RemoveIgnore msg)
		{
			return RemoveContact(account, msg.UserId, ContactType.Ignore);
		}

		/// <summary>
		/// Once per pair of users, from Rank 2 on; the answer carries the user's new reputation.
		/// </summary>
		private Response DonateRep(UserAccount account, MCUser.DonateRep msg)
		{
			UserAccount user = World.FindAccount(msg.UserId);
			if (user == null)
				return Failed("User not found");
			if (user == account)
				return Failed("You cannot give reputation to yourself");
			if (account.Rank < 2)
				return Failed("You can only give reputation after reaching Rank 2");
			if (account.DonatedRepUserIds.Contains(user.Id))
				return Failed("You have already given reputation to this user");

			account.DonatedRepUserIds.Add(user.Id);
			user.Rep++;
			return Ok(user.Rep);
		}

		private Response MuteUser(UserAccount account, MuteUser msg)
		{
			UserAccount user = World.FindAccount(msg.UserId);
			if (!IsStaff(account))
				return Failed("Only admins and moderators can mute users");
			if (user == null)
				return Failed("User not found");

			user.MutedUntil = DateTime.UtcNow.AddMinutes(msg.Duration);
			user.MutedChannelId = msg.ChannelId;
			return Ok(user.Id);
		}

		private Response WarnUser(UserAccount account, WarnUser msg)
		{
			UserAccount user = World.FindAccount(msg.UserId);
			if (!IsStaff(account))
				return Failed("Only admins and moderators can warn users");
			if (user == null)
				return Failed("User not found");

			user.Warnings++;
			return Ok(user.Warnings);
		}

		private Response AddContact(UserAccount account, int userId, ContactType type)
		{
			UserAccount user = World.FindAccount(userId);
			if (user == null)
				return Failed("User not found");
			if (user == account)
				return Failed("You cannot add yourself");
			if (account.Contacts.Any(c => c.UserId == userId && c.Type == type))
				return Failed("This user is already in the list");

			Contact contact = new Contact { UserId = userId, Type = type };
			account.Contacts.Add(contact);
			return Ok(ToContactInfo(contact));
		}

		/// <summary>
		/// The answer carries the removed user's id.
		/// </summary>
		private Response RemoveContact(UserAccount account, int userId, ContactType type)
		{
			Contact contact = account.Contacts.FirstOrDefault(c => c.UserId == userId && c.Type == type);
			if (contact == null)
				return Failed("This user is not in the list");

			account.Contacts.Remove(contact);
			return Ok(userId);
		}

		#endregion

		#region Answers built from the world

		private AccountInfo ToAccountInfo(UserAccount account)
		{
			DateTime now = DateTime.UtcNow;
			return new AccountInfo
			{
				Id = account.Id,
				Login = account.Login,
				Alias = IsIncognito(account) ? account.Alias : null,
				Rank = account.Rank,
				Position = account.Position,
				SPSpent = account.SPSpent,
				SPSpentUpgrades = account.SPSpentUpgrades,
				ProtoCoins = account.ProtoCoins,
				UserPCItems = account.Items.Where(i => i.ActiveTo > now).Select(i => new UserPCItemData { PCItemId = i.PCItemId, ActiveTo = i.ActiveTo }).ToList(),
				Contacts = account.Contacts.Select(ToContactInfo).Where(c => c != null).ToList(),
				DonatedRepUserIds = account.DonatedRepUserIds.ToList(),
				PCItems = World.ShopItems.Select(i => new PCItemData { Id = i.Id, ItemType = i.ItemType, DurationHours = i.DurationHours, Cost = i.Cost }).ToList(),
				MapCategories = World.MapCategories.Select(c => new ValueId { Id = c.Id, Value = c.Name }).ToList()
			};
		}

		private ContactInfo ToContactInfo(Contact contact)
		{
			UserAccount user = World.FindAccount(contact.UserId);
			if (user == null)
				return null;

			bool incognito = IsIncognito(user);
			return new ContactInfo
			{
				User = new UserInfo { Id = user.Id, Name = incognito ? user.Alias : user.Login, IsIncognito = incognito },
				Type = contact.Type,
				LastSeenText = FindSession(user.Id) != null ? "online" : "offline"
			};
		}

		private PCItemType ItemTypeOf(OwnedItem owned)
		{
			ShopItem item = World.FindShopItem(owned.PCItemId);
			return item != null ? item.ItemType : PCItemType.None;
		}

		private bool IsIncognito(UserAccount account)
		{
			DateTime now = DateTime.UtcNow;
			return account.Items.Any(i => i.ActiveTo > now && ItemTypeOf(i) == PCItemType.IncognitoMode);
		}

		private static bool IsStaff(UserAccount account)
		{
			return account.Position == AccountPosition.Admin || account.Position == AccountPosition.Mod;
		}

		#endregion
	}
}
