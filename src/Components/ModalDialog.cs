using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Cyvavio.Model;

namespace Cyvavio.Components
{
	/// <summary>
	/// A message with buttons, shown above the screen in the root's dialog container. A shaded
	/// background covers the screen so it takes no input while the dialog is open. OK and Yes
	/// close it with true, Cancel and No with false; the callback gets that result.
	/// </summary>
	public class ModalDialog : UserControl
	{
		#region Enums

		public enum DialogButtons
		{
			OK,
			OKCancel,
			YesNo
		}

		#endregion

		#region Fields

		private Action<bool> callback;

		#endregion

		#region Properties

		public string Message { get; private set; }

		/// <summary>
		/// "OK" or "Yes": closes with true.
		/// </summary>
		public Button OKButton { get; private set; }

		/// <summary>
		/// "Cancel" or "No": closes with false. Collapsed for DialogButtons.OK.
		/// </summary>
		public Button CancelButton { get; private set; }

		public bool IsOpen { get; private set; }

		#endregion

		#region Ctor

		public ModalDialog(string message, DialogButtons buttons, Action<bool> callback = null)
		{
			Message = message;
			this.callback = callback;

			TextBlock text = new TextBlock();
			text.Text = message;
			text.TextWrapping = TextWrapping.Wrap;
			text.Margin = new Thickness(0, 0, 0, 12);

			OKButton = new Button();
			OKButton.Content = (buttons == DialogButtons.YesNo ? "Yes" : "OK").Localize();
			OKButton.MinWidth = 80;
			OKButton.Margin = new Thickness(4, 0, 4, 0);
			OKButton.Click += OKButton_Click;

			CancelButton = new Button();
			CancelButton.Content = (buttons == DialogButtons.YesNo ? "No" : "Cancel").Localize();
			CancelButton.MinWidth = 80;
			CancelButton.Margin = new Thickness(4, 0, 4, 0);
			CancelButton.Visibility = buttons == DialogButtons.OK ? Visibility.Collapsed : Visibility.Visible;
			CancelButton.Click += CancelButton_Click;

			StackPanel buttonRow = new StackPanel();
			buttonRow.Orientation = Orientation.Horizontal;
			buttonRow.HorizontalAlignment = HorizontalAlignment.Center;
			buttonRow.Children.Add(OKButton);
			buttonRow.Children.Add(CancelButton);

			StackPanel body = new StackPanel();
			body.Children.Add(text);
			body.Children.Add(buttonRow);

			Border box = new Border();
			box.Background = new SolidColorBrush(Colors.White);
			box.BorderBrush = new SolidColorBrush(Colors.DarkGray);
			box.BorderThickness = new Thickness(1);
			box.CornerRadius = new CornerRadius(3);
			box.Padding = new Thickness(16);
			box.MaxWidth = 400;
			box.HorizontalAlignment = HorizontalAlignment.Center;
			box.VerticalAlignment = VerticalAlignment.Center;
			box.Child = body;

			Grid shade = new Grid();
			shade.Background = new SolidColorBrush(Color.FromArgb(0x80, 0, 0, 0));
			shade.Children.Add(box);
			Content = shade;
		}

		#endregion

		#region Public

		public static void ShowMessage(string message)
		{
			new ModalDialog(message, DialogButtons.OK).Show();
		}

		public void Show()
		{
			if (IsOpen)
				return;

			IsOpen = true;
			ModelLocator.GetInstance().Root.DialogContainer.Children.Add(this);
		}

		/// <summary>
		/// Removes the dialog and gives the result to the callback.
		/// </summary>
		public void Close(bool result)
		{
			if (!IsOpen)
				return;

			IsOpen = false;
			ModelLocator.GetInstance().Root.DialogContainer.Children.Remove(this);
			if (callback != null)
				callback(result);
		}

		#endregion

		#region Event handlers

		private void OKButton_Click(object sender, RoutedEventArgs e)
		{
			Close(true);
		}

		private void CancelButton_Click(object sender, RoutedEventArgs e)
		{
			Close(false);
		}

		#endregion
	}
}
