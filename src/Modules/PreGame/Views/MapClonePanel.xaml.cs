/*
 * Collects options for copying an existing map and asks the server to open the editor on the copy.
 * SetMap supplies the source map and preselects its category. Activated fills the name boxes from
 * that map. Deactivated clears the map, sets every clone option back to checked and empties both
 * texts, so each opening starts fresh.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Cyvavio.Components;
using Cyvavio.Service;

namespace Cyvavio.Modules.PreGame.Views
{
	public partial class MapClonePanel : UIPanel
	{
		#region Fields (1) 

		/// <summary>
		/// Source map set by SetMap; it must be non-null whenever the panel is shown or Clone is
		/// clicked, since both read its members directly.
		/// </summary>
		MapData currentMap = null;

		#endregion Fields 

		#region Initialization (1) 

		public MapClonePanel() 
			: base()
		{
			InitializeComponent();

			comboCategory.ItemsSource = model.MapCategories;
			// Starts on the first category, or null if there are none; SetMap later replaces this
			// with the map's own category.
			comboCategory.SelectedItem = model.MapCategories.FirstOrDefault();
		}

		#endregion Initialization 

		#region Methods (3) 

		// Protected Methods (2) 

		protected override void Activated()
		{
			base.Activated();

			txtNewMapName.Text = model.Account.Login + "'s " + "Map".Localize();
			txtOriginalMapName.Text = currentMap.Name;
		}

		protected override void Deactivated()
		{
			base.Deactivated();

			currentMap = null;
			checkCloneMap.IsChecked = true;
			checkCloneBackground.IsChecked = true;
			checkCloneCountriesCities.IsChecked = true;
			checkCloneUnits.IsChecked = true;
			txtNewMapName.Text = "";
			txtOriginalMapName.Text = "";
		}

		// Public Methods (1) 

		public void SetMap(MapData map)
		{
			currentMap = map;
			if(currentMap != null)
			{
				// If no category has the map's CategoryId, the combo's selection becomes null.
				comboCategory.SelectedItem = model.MapCategories.FirstOrDefault(c => c.Id == currentMap.CategoryId);
			}
		}

		#endregion Methods 

		private void btnClone_Click(object sender, RoutedEventArgs e)
		{
			if(!string.IsNullOrWhiteSpace(txtNewMapName.Text))
			{
				// Sends the launch request with the checkbox states (an unset checkbox counts as
				// false) and the selected category's Id; the callback decides what follows.
				proxy.SendEchoMessage(new MCEditor.LaunchEditor
				{
					MapId = currentMap.Id,
					CloneOptions = new CloneOptions
					{
						CloneMap = checkCloneMap.IsChecked.GetValueOrDefault(),
						CloneBackground = checkCloneBackground.IsChecked.GetValueOrDefault(),
						CloneCountriesCities = checkCloneCountriesCities.IsChecked.GetValueOrDefault(),
						CloneUnits = checkCloneUnits.IsChecked.GetValueOrDefault(),
						Name = txtNewMapName.Text,
						CategoryId = (comboCategory.SelectedItem as ValueId).Id
					}
				}, (Response response) =>
				{
					if(response.Code == ResponseCode.OK)
					{
						// On success the game module is loaded before the pre-game module is
						// unloaded, then this panel hides.
						model.GameModule.Load();
						model.PreGameModule.Unload();
						Hide();
					}
					else
					{
						if(response.Data != null)
						{
							string msg = response.Data.ToString();
							// Error text that mentions "pack" goes to the premium offer instead of
							// a plain dialog; a failure with no Data shows nothing.
							if(msg.Contains("pack"))
							{
								model.ShowPremium(msg);
							}
							else
							{
								new ModalDialog(msg, ModalDialog.DialogButtons.OK, null).Show();
							}
						}
					}
				});
			}
			else
			{
				ModalDialog.ShowMessage("Name cannot be empty");
			}
		}

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			Hide();
		}

		private void checkCloneItem_Checked(object sender, RoutedEventArgs e)
		{
		}
	}
}
