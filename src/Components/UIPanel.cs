using System;
using System.Windows;
using System.Windows.Controls;
using Cyvavio.Model;

namespace Cyvavio.Components
{
	/// <summary>
	/// Base of the app's panels. A panel starts hidden; Show initializes it on first use, makes it
	/// visible and calls Activated; Hide collapses it and calls Deactivated.
	/// </summary>
	public class UIPanel : UserControl
	{
		#region Fields

		private bool initialized;

		#endregion

		#region Properties

		// Read through the model each time, so a panel never holds a proxy taken before the
		// model had one.
		protected static ModelLocator model
		{
			get { return ModelLocator.GetInstance(); }
		}

		protected static ConnectionProxy proxy
		{
			get { return model.Proxy; }
		}

		/// <summary>
		/// True between Show and Hide.
		/// </summary>
		public bool IsShown { get; private set; }

		#endregion

		#region Ctor

		public UIPanel()
		{
			Visibility = Visibility.Collapsed;
		}

		#endregion

		#region Virtual

		/// <summary>
		/// Builds the panel; runs once, on the first Show (again after Deinitialize).
		/// </summary>
		public virtual void Initialize()
		{
			initialized = true;
		}

		/// <summary>
		/// Lets the next Show build the panel again.
		/// </summary>
		public virtual void Deinitialize()
		{
			initialized = false;
		}

		/// <summary>
		/// Called each time the panel is shown; derived panels fill themselves here.
		/// </summary>
		protected virtual void Activated()
		{
			// Nothing to fill in the base panel.
		}

		/// <summary>
		/// Called each time the panel is hidden.
		/// </summary>
		protected virtual void Deactivated()
		{
			// Nothing to clear in the base panel.
		}

		#endregion

		#region Public

		public void Show()
		{
			if (!initialized)
				Initialize();

			Visibility = Visibility.Visible;
			IsShown = true;
			Activated();
		}

		public void Hide()
		{
			Visibility = Visibility.Collapsed;
			IsShown = false;
			Deactivated();
		}

		#endregion
	}
}
