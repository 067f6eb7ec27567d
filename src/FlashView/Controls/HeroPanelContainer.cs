/*
 * Scrollable strip of HeroControl tiles kept in step with HeroesViewModel and ordered by
 * HeroesViewModel.CompareHeroes. Collection events add or remove tiles cloned from the hidden
 * template, and sort events rearrange them. A HeroPanelChoseEvent from a tile sets the active
 * hero, which returns as ActiveHeroChanged to select that tile and scroll it into view. A per-hero
 * record of hiring lets the strip scroll to a hero when it becomes hired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using FlashView.Controls.ContainersWidget.Heroes;
using FlashView.DragNDrop;
using FlashView.Events;
using FlashView.Windows;
using CydeRa;
using ViewModel.Entities;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Controls
{
	internal class HeroPanelContainer : BaseContainer<HeroControl, Hero>
	{
		[Bind("heroItem_mc")]
		private readonly HeroControl _templateHero = new HeroControl();

		private readonly HeroesViewModel _heroes;
		private readonly LordViewModel _lord;
		private readonly EventsViewModel _events;
		private readonly ICursorDescriptorFabric _cursorDescriptorFabric;
		/// <summary>
		/// Last recorded IsHired per hero. It is set when a tile is added, updated when a newly
		/// hired hero is scrolled to, and removed along with the tile.
		/// </summary>
		private readonly Dictionary<Hero, bool> _heroesHiredStatus = new Dictionary<Hero, bool>();
		private float _itemWidth;
		private IDropHighlight _overHeroHightlight;

		public override float OneStep
		{
			get 
			{ 
				return _itemWidth;
			}
		}

		public IDropHighlight OverHeroHightlight
		{
			get
			{
				return _overHeroHightlight;
			}
			// Also applied to every existing tile; AddHero gives it to tiles added later.
			set
			{
				_overHeroHightlight = value;
				foreach (HeroControl current in Items)
				{
					current.OverHightlight = value;
				}
			}
		}

		public HeroPanelContainer(HeroesViewModel heroes, LordViewModel lord, EventsViewModel events, ICursorDescriptorFabric cursorDescriptorFabric) : base(HeroesViewModel.CompareHeroes)
		{
			_heroes = heroes;
			_lord = lord;
			_events = events;
			_cursorDescriptorFabric = cursorDescriptorFabric;
			_heroes.CollectionChanged += OnHeroesChanged;
			_heroes.ActiveHeroChanged += OnActiveHeroChanged;
			_heroes.CollectionSorted += ArrangeControls;
			AddEventListener<HeroPanelChoseEvent>(SetActiveHero);
		}

		private void OnActiveHeroChanged()
		{
			foreach (HeroControl current in from c in Items
			where c != null
			select c)
			{
				if (current.ViewModelItem == _heroes.ActiveHero)
				{
					current.IsSelected = true;
					EnsureVisible(current);
				}
				else
				{
					current.IsSelected = false;
				}
			}
		}

		private void OnHeroesChanged(object sender, OrderedCollectionChangedArgs<Hero> arg)
		{
			switch (arg.ChangedType)
			{
			case OrderedCollectionChangedType.Added:
			// Sorted is handled like Added, giving each listed hero a new tile, and Reset is
			// handled like Removed.
			case OrderedCollectionChangedType.Sorted:
				foreach (Hero current in arg.Items)
				{
					AddHero(current);
				}
				break;
			case OrderedCollectionChangedType.Removed:
			case OrderedCollectionChangedType.Reset:
				foreach (Hero current2 in arg.Items)
				{
					RemoveHero(current2);
				}
				break;
			}
		}

		protected override void Init()
		{
			base.Init();
			// The scroll step is one less than the tile width, e.g. a 120-wide template steps 119.
			// The template only serves as a clone source.
			_itemWidth = _templateHero.Width - 1f;
			_templateHero.Visible = false;
		}

		private void AddHero(Hero hero)
		{
			if (CLI.Assert(hero != null, "hero is null in AddHero event"))
			{
				return;
			}
			HeroControl heroControl = HeroControl.Instantiate(_templateHero);
			_heroesHiredStatus[hero] = hero.IsHired;
			heroControl.Prepare(hero, _lord, _events, _heroes.RequiredEnergyForSession, _cursorDescriptorFabric);
			heroControl.Visible = true;
			heroControl.OverHightlight = _overHeroHightlight;
			AddItem(heroControl);
			// RemoveHero detaches this handler even when it finds no tile.
			hero.HeroUpdated += new System.Action<Hero>(OnHeroChanged);
		}

		private void RemoveHero(Hero hero)
		{
			HeroControl heroControl = Items.FirstOrDefault(delegate(HeroControl x)
			{
				return x.ViewModelItem == hero;
			});
			hero.HeroUpdated -= new System.Action<Hero>(OnHeroChanged);
			if (heroControl == null)
			{
				CLI.Warning("Hero not exist in HeroPanel");
				return;
			}
			_heroesHiredStatus.Remove(hero);
			RemoveChild(heroControl);
			RemoveItem(heroControl);
			heroControl.Destroy();
			ScrollToBegin();
		}

		private void SetActiveHero(HeroPanelChoseEvent ev)
		{
			_heroes.ActiveHero = ev.Hero;
			// Propagation stops here so the choice goes no further up.
			ev.StopPropagation();
		}

		private void OnHeroChanged(Hero hero)
		{
			bool isHasWrongValue;
			_heroesHiredStatus.TryGetValue(hero, out isHasWrongValue);
			// Scrolls only on the change from not hired to hired, where a missing entry reads as
			// false. Once true is recorded, later updates of that hero do nothing here.
			if (hero.IsHired && !isHasWrongValue)
			{
				HeroControl heroControl = Items.FirstOrDefault(delegate(HeroControl item)
				{
					return item.ViewModelItem == hero;
				});
				if (CLI.Assert(heroControl != null, "OnHeroParamsChanged! Control for hero not found!"))
				{
					return;
				}
				ScrollToControl(heroControl);
				_heroesHiredStatus[hero] = hero.IsHired;
			}
		}
	}
}
