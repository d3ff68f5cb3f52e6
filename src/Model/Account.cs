using System.Collections.Generic;
using Cyvavio.Service;

namespace Cyvavio.Model
{
	/// <summary>
	/// The signed-in user's account.
	/// </summary>
	public class Account
	{
		#region Properties

		public int Id { get; set; }

		public string Login { get; set; }

		public int Rank { get; set; }

		public AccountPosition Position { get; set; }

		/// <summary>
		/// Skill points spent, upgrades included.
		/// </summary>
		public int SPSpent { get; set; }

		/// <summary>
		/// Skill points spent on upgrades.
		/// </summary>
		public int SPSpentUpgrades { get; set; }

		public int ProtoCoins { get; set; }

		/// <summary>
		/// The shop items the user owns.
		/// </summary>
		public List<UserPCItemData> PCItems { get; set; }

		#endregion

		#region Ctor

		public Account()
		{
			PCItems = new List<UserPCItemData>();
		}

		#endregion
	}
}
