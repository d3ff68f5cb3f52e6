using System;

namespace Cyvavio.Model
{
	/// <summary>
	/// The user's own settings.
	/// </summary>
	public class UserSettings
	{
		#region Fields

		private int musicVolume = 5;

		#endregion

		#region Properties

		/// <summary>
		/// Music volume from 0 (off) to 10 (full); values outside are clamped.
		/// </summary>
		public int MusicVolume
		{
			get { return musicVolume; }
			set { musicVolume = Math.Max(0, Math.Min(10, value)); }
		}

		#endregion
	}
}
