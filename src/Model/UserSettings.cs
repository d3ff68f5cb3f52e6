namespace Cyvavio.Model
{
	/// <summary>
	/// The user's own settings.
	/// </summary>
	public class UserSettings
	{
		#region Ctor

		public UserSettings()
		{
			MusicVolume = 5;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Music volume from 0 (off) to 10 (full).
		/// </summary>
		public int MusicVolume { get; set; }

		#endregion
	}
}
