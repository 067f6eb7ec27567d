/*
 * Builds a vertical accordion with one row per visible stat, listing the hero's talents that add
 * to that stat together with any forced addition to it. Load moves the talent-set subscriptions
 * from the previous hero to the new one and rebuilds; later talent events rebuild again but keep
 * which rows were expanded. Rows come from an object pool that clones a hidden template. They are
 * ordered by their stat's position in AccordionVisibleStats, stacked with a fixed gap, and
 * re-stacked whenever a row changes size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Utils;
using ViewModel.Entities;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Controls.NewHeroManageControls
{
	internal class AccordionButtonsContainer : Control
	{
		[Bind("dropContainerItem_mc")]
		private readonly AccordionItem _itemTemplate = new AccordionItem();
		/// <summary>
		/// Vertical gap between stacked rows.
		/// </summary>
		private const float ButtonsOffset = 3f;

		private readonly LibraryViewModel _libraryViewModel;
		private readonly ObjectPool<AccordionItem> _pool;

		private readonly Comparison<AccordionItem> _comparison;

		private Hero _hero;
		/// <summary>
		/// Talent items grouped by the stat they add to; LoadInternal rebuilds this and
		/// UpdateHeroTalents reads it.
		/// </summary>
		private readonly Dictionary<StatType, List<TalentSetItem>> _talentsByStats =
			new Dictionary<StatType, List<TalentSetItem>>();
		/// <summary>
		/// Expansion state per stat, captured from recycled rows when keepExpanded is set; a
		/// missing key reads as collapsed.
		/// </summary>
		private readonly Dictionary<StatType, bool> _statExpandedDict = new Dictionary<StatType, bool>();

		public AccordionButtonsContainer(LibraryViewModel libraryViewModel)
		{
			_libraryViewModel = libraryViewModel;
			_pool = new ObjectPool<AccordionItem>(() =>
				{
					AccordionItem item = DisplayObject.Instantiate<AccordionItem>(_itemTemplate);
					item.LibraryViewModel = _libraryViewModel;
					return item;
				});
			// Orders rows by their stat's index in AccordionVisibleStats; for example, indices 2
			// and 5 return -1, so the first row comes first.
			_comparison =
				(a, b) => {
					int ia = StatTypeNameConverter.AccordionVisibleStats.IndexOf(a.StatType);
					if (ia == -1) return -1;
					int ib = StatTypeNameConverter.AccordionVisibleStats.IndexOf(b.StatType);
					if (ia == -1) return 1;
					return ia.CompareTo(ib);
				};
			_itemTemplate.Visible = false;
		}

		public float ScrollStepSize
		{
			// Scrolling moves by one row button height.
			get { return _itemTemplate.ButtonSize; }
		}

		public IScrollBar ScrollBar { get; set; }

		public void Load(Hero hero)
		{
			if (_hero != null)
			{
				_hero.TalentSet.TalentSetted -= TalentChanged;
				_hero.TalentSet.TalentSetReloaded -= TalentSetReloaded;
			}
			_hero = hero;
			_hero.TalentSet.TalentSetted += TalentChanged;
			_hero.TalentSet.TalentSetReloaded += TalentSetReloaded;
			LoadInternal(hero, false);
		}

		private void LoadInternal(Hero hero, bool keepExpanded)
		{
			_talentsByStats.Clear();
			_statExpandedDict.Clear();
			// Each recycled row drops its handlers so they are not attached twice when the pool
			// hands it out again, and its expansion is recorded before it collapses.
			_pool.ClearAllActiveItems(b =>
				{
					b.SizeChanged -= ArrangeButtons;
					b.ExpandEnded -= OnButtonExpanded;
					if (keepExpanded)
					{
						_statExpandedDict[b.StatType] = b.IsExpanded;
					}
					b.Visible = false;
					b.Y = 0;
					b.Collapse();
				});

			// Talents with Rarity None are left out.
			foreach (var talentSetItem in hero.TalentSet.Where(x => x.Talent.Rarity != TalentRarity.None))
			{
				foreach (var statType in GetTalentAddStatTypes(talentSetItem.Talent.StatsModifiers, hero.HeroStatsContainer.HeroMaxLevelStats))
				{
					if (!_talentsByStats.ContainsKey(statType))
						_talentsByStats[statType] = new List<TalentSetItem>();

					_talentsByStats[statType].Add(talentSetItem);
				}
				
			}

			foreach (var statType in StatTypeNameConverter.AccordionVisibleStats)
			{
				float forceStatValue = hero.HeroStatsContainer.ForceAddition[statType];

				List<TalentSetItem> talents;
				_talentsByStats.TryGetValue(statType, out talents);

				// A stat gets a row only if some talent adds to it or its forced addition is
				// nonzero; a row with only a forced addition gets an empty talent list.
				if (talents == null && forceStatValue == 0)
					continue;

				if (talents == null)
					talents = new List<TalentSetItem>();

				AccordionItem accItem = _pool.GetNew();
				accItem.Visible = true;
				accItem.SizeChanged += ArrangeButtons;
				accItem.ExpandEnded += OnButtonExpanded;
				bool isExpanded;
				// A missing key leaves isExpanded false, so a fresh Load shows every row
				// collapsed.
				_statExpandedDict.TryGetValue(statType, out isExpanded);
				accItem.Load(statType, talents, hero, isExpanded, forceStatValue);
			}

			// Sorting before ArrangeButtons makes the Y positions follow stat order.
			_pool.SortActiveItems(_comparison);
			ArrangeButtons();
			UpdateLocalBounds();
		}

		/// <summary>
		/// With at most one sum-dependent modifier, every modified stat is returned; otherwise only
		/// the modified stat with the highest hero value counts. Example: stats valued 120 and 90
		/// give just the first, and on a tie the earlier key stays.
		/// </summary>
		private IEnumerable<StatType> GetTalentAddStatTypes(SortedList<StatType, TalentStatBuff> statsModifiers, HeroStats heroStats)
		{
			if (statsModifiers.Count(v=>v.Value.IsDependsOnStatSum) <= 1)
				return statsModifiers.Select(p=>p.Key).ToList();

			var pair = statsModifiers.First();
			StatType maximumStatType = pair.Key;
			foreach (var statModifier in statsModifiers.Where(p => p.Key != maximumStatType))
			{
				if (heroStats[statModifier.Key] > heroStats[maximumStatType])
				{
					maximumStatType = statModifier.Key;
				}
			}

			var result = new List<StatType>();
			result.Add(maximumStatType);
			return result;
		}

		private void OnButtonExpanded(AccordionItem item, bool expanded)
		{
			UpdateLocalBounds();
			// Only an expansion scrolls, so the opened row is brought into view.
			if (ScrollBar!=null && expanded)
			{
				ScrollBar.Update();
				ScrollBar.EnsureVisiblePart(item.Y, item.Height);
			}
		}

		private void TalentChanged(LevelColumn obj)
		{
			LoadInternal(_hero, true);
		}
		private void TalentSetReloaded()
		{
			LoadInternal(_hero, true);
		}

		/// <summary>
		/// Refreshes forced additions on existing rows without rebuilding them; a stat without a
		/// row is skipped, so it gets a row only at the next rebuild.
		/// </summary>
		public void UpdateHeroTalents()
		{
			foreach (var statType in StatTypeNameConverter.AccordionVisibleStats)
			{
				AccordionItem accItem = _pool.ActiveItems.FirstOrDefault(b => b.StatType == statType);
				if (accItem == null)
					continue;

				float forceStatValue = _hero.HeroStatsContainer.ForceAddition[statType];

				List<TalentSetItem> talents;
				_talentsByStats.TryGetValue(statType, out talents);

				if (talents == null)
					talents = new List<TalentSetItem>();
				bool isExpanded;
				_statExpandedDict.TryGetValue(statType, out isExpanded);
				accItem.UpdateForceAddition(statType, forceStatValue, talents, isExpanded);
			}
		}

		private void ArrangeButtons()
		{
			// Example: rows 40 and 60 high are placed at Y 0 and 43, and a third row at 106.
			float offset = 0;
			foreach (var activeItem in _pool.ActiveItems)
			{
				activeItem.Y = offset;
				offset += activeItem.Height + ButtonsOffset;
			}
		}
	}
}
