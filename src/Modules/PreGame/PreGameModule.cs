using System;

namespace Cyvavio.Modules.PreGame
{
	/// <summary>
	/// The part of the app between sign-in and a game or the editor. Load shows a new
	/// PreGameScreen in the root's screen container, and Unload takes it away.
	/// </summary>
	public class PreGameModule : Module
	{
		#region Properties (1) 

		/// <summary>
		/// The screen of the last Load. It stays set after Unload, so late answers to requests
		/// sent from its panels still reach it.
		/// </summary>
		public PreGameScreen PreGameScreen { get; private set; }

		#endregion Properties 

		#region Methods (2) 

		// Public Methods (2) 

		public override void Load(object data)
		{
			base.Load(data);

			// The screen reads the signed-in account, so it is built on each Load.
			PreGameScreen = new PreGameScreen();
			model.Root.ScreenContainer.Children.Add(PreGameScreen);
		}

		public override void Unload()
		{
			base.Unload();

			model.Root.ScreenContainer.Children.Remove(PreGameScreen);
		}

		#endregion Methods 
	}
}
