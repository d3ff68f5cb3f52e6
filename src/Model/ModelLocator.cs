using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Cyvavio.Components;
using Cyvavio.Model.Content;
using Cyvavio.Modules.Game;
using Cyvavio.Modules.PreGame;
using Cyvavio.Modules.User;
using Cyvavio.Pages;
using Cyvavio.Service;

namespace Cyvavio.Model
{
	/// <summary>
	/// The one model of the app: the root visual, the connection, the modules and the signed-in
	/// user's data.
	/// </summary>
	public class ModelLocator
	{
		#region Fields

		private static ModelLocator instance;

		#endregion

		#region Properties

		public Root Root { get; set; }

		public ConnectionProxy Proxy { get; set; }

		public UserSettings Settings { get; private set; }

		public Random Random { get; private set; }

		/// <summary>
		/// The signed-in account; null until sign-in succeeds.
		/// </summary>
		public Account Account { get; set; }

		/// <summary>
		/// The shop catalogue; null until sign-in.
		/// </summary>
		public List<PCItemData> PCItems { get; set; }

		public List<ValueId> MapCategories { get; set; }

		public bool IsIncognito { get; set; }

		public string Alias { get; set; }

		public GameModule GameModule { get; private set; }

		public PreGameModule PreGameModule { get; private set; }

		public UserModule UserModule { get; private set; }

		public ContentManager ContentManager { get; private set; }

		#endregion

		#region Ctor

		private ModelLocator()
		{
			Settings = new UserSettings();
			Random = new Random();
			MapCategories = new List<ValueId>();
		}

		/// <summary>
		/// The modules read the model in their static fields, so they are created only after the
		/// instance is stored. The proxy comes first: modules and panels take it from here.
		/// </summary>
		private void CreateParts()
		{
			Proxy = new ConnectionProxy();
			ContentManager = new ContentManager();
			UserModule = new UserModule();
			PreGameModule = new PreGameModule();
			GameModule = new GameModule();
		}

		public static ModelLocator GetInstance()
		{
			if (instance == null)
			{
				instance = new ModelLocator();
				instance.CreateParts();
			}
			return instance;
		}

		#endregion

		#region Public

		/// <summary>
		/// Tells the user that the action needs a premium pack, with the server's message.
		/// </summary>
		public void ShowPremium(string message)
		{
			new ModalDialog("This needs a premium pack.".Localize() + Environment.NewLine + message.LocalizeParts(), ModalDialog.DialogButtons.OK).Show();
		}

		/// <summary>
		/// Shows an error to the user in a dialog; the app keeps running. Before the root visual
		/// exists the message itself becomes the root visual.
		/// </summary>
		public void ThrowException(Exception exception)
		{
			string message = "An error occurred:".Localize() + Environment.NewLine + exception.Message;
			if (Root == null)
			{
				Application.Current.RootVisual = new TextBlock { Text = message };
				return;
			}
			ModalDialog.ShowMessage(message);
		}

		#endregion
	}
}
