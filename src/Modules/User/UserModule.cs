using System;
using System.Collections.Generic;
using Cyvavio.Components;
using Cyvavio.Service;

namespace Cyvavio.Modules.User
{
	/// <summary>
	/// The signed-in user's own things: contacts, the users given reputation, and purchases of
	/// ProtoShop items. The connection fills Contacts and DonatedRepUserIds at sign-in.
	/// </summary>
	public class UserModule : Module
	{
		#region Fields (1) 

		/// <summary>
		/// The reason the server gives when the account cannot pay for an item.
		/// </summary>
		public const string NotEnoughProtoCoins = "Not enough ProtoCoins";

		#endregion Fields 

		#region Initialization (1) 

		public UserModule()
			: base()
		{
			Contacts = new List<ContactInfo>();
			DonatedRepUserIds = new List<int>();
		}

		#endregion Initialization 

		#region Properties (2) 

		public List<ContactInfo> Contacts { get; set; }

		public List<int> DonatedRepUserIds { get; set; }

		#endregion Properties 

		#region Methods (2) 

		// Public Methods (1) 

		/// <summary>
		/// Asks the user to confirm with confirmText, then sends msg. On OK the account's ProtoCoins
		/// and items are taken from the answer before the callback runs. When the account cannot
		/// pay, the user is told and offered the pay station, and the callback gets notEnoughFunds
		/// set. Declining the confirmation sends nothing and calls nothing back.
		/// </summary>
		public void BuyPCItem(PCItemData item, object unused, string confirmText, EchoDuplexMessage msg, Action<Response, bool> callback)
		{
			if(model.Account.ProtoCoins < item.Cost)
			{
				notEnoughFunds(new Response { Code = ResponseCode.Failed, Data = NotEnoughProtoCoins }, callback);
				return;
			}

			new ModalDialog(confirmText, ModalDialog.DialogButtons.YesNo, ok =>
			{
				if(ok)
				{
					proxy.SendEchoMessage(msg, response =>
					{
						if(response.Code == ResponseCode.OK)
						{
							AccountInfo info = response.Data as AccountInfo;
							if(info != null)
							{
								model.Account.ProtoCoins = info.ProtoCoins;
								model.Account.PCItems = info.UserPCItems ?? new List<UserPCItemData>();
							}
							callback(response, false);
						}
						else if(response.Data != null && response.Data.ToString() == NotEnoughProtoCoins)
						{
							notEnoughFunds(response, callback);
						}
						else
						{
							callback(response, false);
						}
					});
				}
			}).Show();
		}

		// Private Methods (1) 

		void notEnoughFunds(Response response, Action<Response, bool> callback)
		{
			new ModalDialog("You don't have enough ProtoCoins. Would you like to add ProtoCoins now?".Localize(), ModalDialog.DialogButtons.YesNo, ok =>
			{
				if(ok)
				{
					model.Root.OOBToolbar.Navigate("paystation", null);
				}
			}).Show();
			callback(response, true);
		}

		#endregion Methods 
	}
}
