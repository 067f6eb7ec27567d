/*
 * Lays out a view model's heroes in one table per rank, each cloned from a hidden template table
 * and kept in a list sorted by rank, highest MaxRaitingInterval first. Collection changes, sorting
 * and hero updates move heroes between these tables. After a change, visible tables are stacked
 * downward from the template's position, HeroContainerChanged is raised and some selectable hero
 * is checked if none is. Selections in any table are stored in SelectedHero and re-raised as
 * HeroSelected unless PickHero has turned that off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using ViewModel.Entities;
using ViewModel.Models;
using ViewModel.Utils;
using Time = UnityEngine.Time;

namespace FlashView.Controls.StartGame
{
	internal class HeroesTableContainer : Control
	{
		private readonly HeroesViewModel _heroes;
		/// <summary>
		/// Y of the template table: the top of the stack and the resting place of hidden tables.
		/// </summary>
		private float _startTablePosition;

		[Bind("listContainer")]
		private readonly HeroesTableControl _templateHeroesContainer = new HeroesTableControl();

		/// <summary>
		/// Keyed through RankComparer, so Values walks ranks highest first and gives the stacking
		/// order; two ranks with equal MaxRaitingInterval count as the same key.
		/// </summary>
		private readonly SortedList<HeroRankDescription, HeroesTableControl> _heroesByRank =
			new SortedList<HeroRankDescription, HeroesTableControl>(new RankComparer());

		/// <summary>
		/// Cleared only for the duration of PickHero, so its checks do not raise HeroSelected.
		/// </summary>
		private bool _sendPickHeroEvent = true;


		public HeroesTableContainer(HeroesViewModel heroesViewModel)
		{
			_heroes = heroesViewModel;
			_heroes.CollectionChanged += OnHeroesCollectionChanged;
			_heroes.CollectionSorted += OnHeroesSorted;
		}

		public event Action<Hero> HeroSelected;

		public event Action HeroContainerChanged;

		public Hero SelectedHero { get; private set; }

		/// <summary>
		/// Buttons of every table flattened in rank order, used by PickHero and default selection.
		/// </summary>
		public IEnumerable<HeroButton> HeroButtons
		{
			get
			{
				return
					_heroesByRank.SelectMany(heroesInRank => heroesInRank.Value.Heroes);
			}
		}


		protected override void Init()
		{
			base.Init();
			_templateHeroesContainer.Visible = false;
			_startTablePosition = _templateHeroesContainer.Y;
			// Each existing hero is placed and watched for updates, so a later rank change can
			// move it.
			foreach (Hero hero in _heroes)
			{
				AddHeroToContainer(hero);
				hero.HeroUpdated += OnHeroUpdated;
			}

			UpdateHeroContainers();
		}

		private void AddHeroToContainer(Hero hero)
		{
			HeroRankDescription rank = hero.RankDescription;
			// Heroes without a rank are not shown.
			if (rank == null)
				return;

			HeroesTableControl heroesInRank;
			// The first hero of a rank clones the template, subscribes to its selections and
			// prepares it with the energy required for a session.
			if (!_heroesByRank.TryGetValue(rank, out heroesInRank))
			{
				heroesInRank = DisplayObject.Instantiate(_templateHeroesContainer);
				_heroesByRank[rank] = heroesInRank;
				heroesInRank.Visible = true;
				heroesInRank.HeroSelected += OnHeroSelected;
				heroesInRank.PrepareContainer(_heroes.RequiredEnergyForSession, rank);
			}

			// Also re-shows a table that was hidden after emptying.
			heroesInRank.Visible = true;
			heroesInRank.AddHero(hero);
		}

		private void RemoveHeroFromContainer(Hero hero)
		{
			HeroRankDescription rank = hero.RankDescription;
			if(rank==null)
				return;

			HeroesTableControl heroesInRank;
			if (!_heroesByRank.TryGetValue(rank, out heroesInRank))
				return;

			RemoveFromTable(hero, heroesInRank);
		}

		private static void RemoveFromTable(Hero hero, HeroesTableControl heroesTable)
		{
			heroesTable.RemoveHero(hero);
			// An emptied table is hidden and moved to Y 0 but stays in the list, so the same rank
			// reuses it.
			if (!heroesTable.Heroes.Any())
			{
				heroesTable.Y = 0;
				heroesTable.Visible = false;
			}
		}

		private void OnHeroSelected(Hero hero)
		{
			SelectedHero = hero;
			if (_sendPickHeroEvent)
				EventHelper.Invoke(HeroSelected, hero);
		}

		public float GetLineHeight()
		{
			return _templateHeroesContainer.GetLineHeight();
		}

		private void OnHeroesSorted()
		{
			foreach (HeroesTableControl heroesTableControl in _heroesByRank.Values)
			{
				heroesTableControl.ArrangeHeroButtons();
			}

			SelectHeroIfNotSelected();
		}

		public void SelectHeroIfNotSelected()
		{
			// Returns if any table already has a selection; otherwise it checks the first
			// selectable button in rank order, and does nothing if no button can be selected.
			if (_heroesByRank.Any(pair => pair.Value.IsHeroSelected()))
				return;
			HeroButton firstSelectableHero = HeroButtons.FirstOrDefault(b => b.CanBeSelected);
			if (firstSelectableHero != null)
				firstSelectableHero.Checked = true;
		}

		private void OnHeroesCollectionChanged(object sender, OrderedCollectionChangedArgs<Hero> arg)
		{
			// ReplaceItem is handled as an add and ReplaceRange as a removal of the listed items.
			switch (arg.ChangedType)
			{
				case OrderedCollectionChangedType.ReplaceItem:
				case OrderedCollectionChangedType.AddItem:
					foreach (Hero hero in arg.Items)
					{
						AddHeroToContainer(hero);
						hero.HeroUpdated += OnHeroUpdated;
					}
					break;
				case OrderedCollectionChangedType.ReplaceRange:
				case OrderedCollectionChangedType.RemoveItem:
					foreach (Hero hero in arg.Items)
					{
						RemoveHeroFromContainer(hero);
						hero.HeroUpdated -= OnHeroUpdated;
					}
					break;
			}

			UpdateHeroContainers();

			SelectHeroIfNotSelected();
		}

		private void OnHeroUpdated(Hero hero)
		{
			HeroRankDescription rank = hero.RankDescription;
			if (rank == null)
				return;

			HeroesTableControl heroTable;
			// Still in its current rank's table: nothing to move.
			if (_heroesByRank.TryGetValue(rank, out heroTable) && heroTable.Contains(hero))
				return;

			// Otherwise the rank changed, so the old table is found by its contents rather than by
			// key.
			HeroesTableControl itsOldRankTable = _heroesByRank.Values.FirstOrDefault(t => t.Contains(hero));
			if (itsOldRankTable != null)
				RemoveFromTable(hero, itsOldRankTable);
			AddHeroToContainer(hero);

			UpdateHeroContainers();

			SelectHeroIfNotSelected();
		}

		private void UpdateHeroContainers()
		{
			// Visible tables stack from the template's Y with a 10-unit gap; e.g. start 50 with
			// heights 100 and 80 gives Y 50 and 160, while hidden tables sit at the start.
			float lastOffset = _startTablePosition;
			foreach (HeroesTableControl heroesTableControl in _heroesByRank.Values)
			{
				if (!heroesTableControl.Visible)
					heroesTableControl.Y = _startTablePosition;
				else
				{
					heroesTableControl.Y = lastOffset;
					lastOffset += heroesTableControl.Height + 10;
				}
			}

			// Bounds are refreshed before HeroContainerChanged, so listeners see the new size.
			UpdateLocalBounds();

			EventHelper.Invoke(HeroContainerChanged);
		}

		public void UpdateHeroProgressBar(float requiredEnergyForSession)
		{
			foreach (KeyValuePair<HeroRankDescription, HeroesTableControl> heroesInTable in _heroesByRank)
			{
				heroesInTable.Value.UpdateHeroProgressBar(requiredEnergyForSession);
			}
		}

		public void PickHero(Hero hero, bool sendPickEvent = true)
		{
			// Saves and restores the flag so a nested call keeps the outer setting; a button is
			// checked only if it can be selected and holds the hero, and every other button is
			// unchecked.
			bool prevValue = _sendPickHeroEvent;
			_sendPickHeroEvent = sendPickEvent;
			foreach (HeroButton heroButton in HeroButtons)
			{
				heroButton.Checked = heroButton.CanBeSelected && heroButton.Hero == hero;
			}
			_sendPickHeroEvent = prevValue;
		}

		private class RankComparer : IComparer<HeroRankDescription>
		{
			public RankComparer()
			{
			}

			public int Compare(HeroRankDescription x, HeroRankDescription y)
			{
				// Arguments reversed, so a larger MaxRaitingInterval sorts first.
				return y.MaxRaitingInterval.CompareTo(x.MaxRaitingInterval);
			}
		}
	}
}
