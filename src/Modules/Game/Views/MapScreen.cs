using System.Windows;
using System.Windows.Controls;
using Cyvavio.Components;
using Cyvavio.MapEngine;

namespace Cyvavio.Modules.Game.Views
{
	/// <summary>
	/// The screen of a game: the map, and above it the items that go with it (the mini map).
	/// It lives in the root's screen container.
	/// </summary>
	public class MapScreen : UIPanel
	{
		#region Fields (3)

		private readonly Grid mapContainer;
		private readonly Grid itemsContainer;
		private readonly MiniMap miniMap;

		#endregion

		#region Initialization (1)

		public MapScreen()
		{
			mapContainer = new Grid();
			itemsContainer = new Grid { IsHitTestVisible = true };
			miniMap = new MiniMap
			{
				HorizontalAlignment = HorizontalAlignment.Right,
				VerticalAlignment = VerticalAlignment.Bottom
			};

			Grid root = new Grid();
			root.Children.Add(mapContainer);
			root.Children.Add(itemsContainer);
			Content = root;
		}

		#endregion

		#region Properties (1)

		public IMiniMap MiniMap
		{
			get { return miniMap; }
		}

		#endregion

		#region Methods (3)

		/// <summary>
		/// Puts the screen into the root's screen container (once) and clears the items of a
		/// previous game.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();

			if (Parent == null)
				model.Root.ScreenContainer.Children.Add(this);

			itemsContainer.Children.Clear();
		}

		/// <summary>
		/// Adds the items shown over the map.
		/// </summary>
		public void AddMapItems()
		{
			if (!itemsContainer.Children.Contains(miniMap))
				itemsContainer.Children.Add(miniMap);
		}

		/// <summary>
		/// Makes the map the game's map, shows it in place of the previous one and points the
		/// mini map at it.
		/// </summary>
		public void SetMap(IMap map)
		{
			mapContainer.Children.Clear();

			model.GameModule.Map = map;
			mapContainer.Children.Add((UIElement)map);
			miniMap.SetMap(map);
		}

		#endregion
	}
}
