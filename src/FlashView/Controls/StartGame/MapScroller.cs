/*
 * Holds the maps available for selection and one current map, shows the current map on an optional
 * selection button, and lets the player step through the list with left and right buttons.
 * LoadMaps replaces the list, keeps the current map if it is still present and otherwise takes the
 * first, and shows the scroll buttons only when there are at least two maps. Scrolling clamps at
 * both ends and raises CurrentMapChanged. TrySelectMap changes the map without raising it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using CydeRa;
using ViewModel.Entities;
using ViewModel.Utils;


namespace FlashView.Controls.StartGame
{
	internal class MapScroller : Control
	{
		[Bind("tutorRight")]
		private readonly Button _btnScrollRight = new Button();
		[Bind("tutorLeft")]
		private readonly Button _btnScrollLeft = new Button();
		

		private readonly List<Map> _maps = new List<Map>();
		private Map _currentMap;
		private int _currentIndex;
		private bool _enabled;
		public event Action CurrentMapChanged;

		public MapScroller()
		{
		}

		public MapSelectionButton MapSelectionButton
		{
			get;
			set;
		}

		/// <summary>
		/// The setter pushes the map to MapSelectionButton when one is attached, even when the
		/// value is unchanged.
		/// </summary>
		public Map CurrentMap
		{
			get
			{
				return _currentMap;
			}
			set
			{
				_currentMap = value;
				if (MapSelectionButton != null)
				{
					MapSelectionButton.SetMap(_currentMap);
				}
			}
		}

		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				_enabled = value;
				UpdateScrollButtons();
			}
		}

		protected override void Init()
		{
			base.Init();

			_btnScrollLeft.Click += (o, e) => Scroll(-1);
			_btnScrollRight.Click += (o, e) => Scroll(+1);

		}

		public void LoadMaps(List<Map> maps)
		{
			_maps.Clear();

			if (maps == null || maps.Count == 0)
			{
				CurrentMap = null;
				//В случае, если доступных карт выбора нет, прячем кнопки "прокрутки" карт
				_btnScrollLeft.Visible = _btnScrollRight.Visible = false;
				return;
			}

			_maps.AddRange(maps);

			if (CurrentMap == null || !_maps.Contains(CurrentMap))
			{
				CurrentMap = _maps.First();
			}
			else
			{
				// Reassigning the same map refreshes the attached MapSelectionButton with it.
				CurrentMap = CurrentMap;
			}

			var scrollable = maps.Count > 1;

			//Если доступная карта одна, кнопки "прокрутки" не нужны
			_btnScrollLeft.Visible = _btnScrollRight.Visible = scrollable;
			if (scrollable)
			{
				_currentIndex = _maps.IndexOf(CurrentMap);
				UpdateScrollButtons();
			}
		}

		/// <summary>
		/// Прокручивает карты 
		/// </summary>
		/// <param name="delta">Изменение</param>
		private void Scroll(int delta)
		{
			_currentIndex = _maps.IndexOf(CurrentMap);
			_currentIndex += delta;
			// Clamped to the list: scrolling left from index 0 stays at 0 and scrolling right from
			// the last index stays there, yet CurrentMapChanged is still raised.
			_currentIndex = Math.Max(0, Math.Min(_currentIndex, _maps.Count - 1));
			CurrentMap = _maps[_currentIndex];
			UpdateScrollButtons();
			EventHelper.Invoke(CurrentMapChanged);
		}

		private void UpdateScrollButtons()
		{
			// Each button is enabled only when the control is Enabled and a map exists in that
			// direction.
			_btnScrollLeft.Enabled = _currentIndex > 0 && _enabled;
			_btnScrollRight.Enabled = _currentIndex < _maps.Count - 1 && _enabled;
		}

		public bool TrySelectMap(Map map)
		{
			if (!_maps.Contains(map))
			{
				return false;
			}
			CurrentMap = map;
			_currentIndex = _maps.IndexOf(CurrentMap);
			UpdateScrollButtons();
			return true;
		}
	}
}
