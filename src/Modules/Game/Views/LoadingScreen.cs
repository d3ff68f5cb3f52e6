using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cyvavio.Components;

namespace Cyvavio.Modules.Game.Views
{
	/// <summary>
	/// The screen shown while a game loads: a dark cover with one line telling what is being
	/// loaded. It lives in the root's screen container, above the map screen.
	/// </summary>
	public class LoadingScreen : UIPanel
	{
		#region Fields (1)

		private readonly TextBlock txtMessage;

		#endregion

		#region Initialization (1)

		public LoadingScreen()
		{
			txtMessage = new TextBlock
			{
				HorizontalAlignment = HorizontalAlignment.Center,
				VerticalAlignment = VerticalAlignment.Center,
				Foreground = new SolidColorBrush(Colors.White)
			};

			Grid root = new Grid { Background = new SolidColorBrush(Color.FromArgb(255, 16, 16, 16)) };
			root.Children.Add(txtMessage);
			Content = root;
		}

		#endregion

		#region Methods (4)

		/// <summary>
		/// Puts the screen into the root's screen container.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

			if (Parent == null)
				model.Root.ScreenContainer.Children.Add(this);
		}

		/// <summary>
		/// Takes the screen out of the container and clears its message; the next Show puts it
		/// back.
		/// </summary>
		public override void Deinitialize()
		{
			base.Deinitialize();

			Hide();
			txtMessage.Text = string.Empty;
			if (Parent != null)
				model.Root.ScreenContainer.Children.Remove(this);
		}

		/// <summary>
		/// Shows the screen above every other screen (it may be shown again after the map screen
		/// came up, to cover it while the map is built).
		/// </summary>
		public new void Show()
		{
			if (Parent != null)
			{
				model.Root.ScreenContainer.Children.Remove(this);
				model.Root.ScreenContainer.Children.Add(this);
			}

			base.Show();
		}

		public void SetMessage(string message)
		{
			txtMessage.Text = message.Localize();
		}

		#endregion
	}
}
