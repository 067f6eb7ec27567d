/*
 * Shows one rank group of heroes as a grid of pooled hero buttons, five per row, with a title, two
 * rank icons and a tooltip that PrepareContainer fills from the rank. AddHero and RemoveHero take
 * buttons from the pool or return them, wire the click, check and hero-update handlers, then
 * re-sort and re-lay out the grid. Laying out the grid also places a separator cross between rows.
 * The control hides itself when it holds no heroes. Checking a button raises HeroSelected, and
 * clicking a checked button dispatches an event with the hero's ask sound.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Events.Skins;
using FlashView.Utils;
using CydeRa;
using UnityEngine;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Controls.StartGame
{
	internal class HeroesTableControl : Control, IForceEventDispathcer
	{
		/// <summary>
		/// Grid width in buttons; centring, row wrapping and the separator count all use it.
		/// </summary>
		private const int HEROES_IN_ROW = 5;

		private readonly ObjectPool<HeroButton> _heroButtons;
		[Bind("text")]
		private readonly TextField _txtTitle = new TextField();
		[Bind("heroIcon_mc")]
		private readonly HeroButton _templateHero = new HeroButton();
		[Bind("cross")]
		private readonly Control _cross = new Control();
		[Bind("rankIconContainerLeft")]
		private readonly RankIcon _rankIconLeft = new RankIcon();
		[Bind("rankIconContainerRight")]
		private readonly RankIcon _rankIconRight = new RankIcon();
		private ObjectPool<Control> _crosses; 

		/// <summary>
		/// Position and size of the hidden template button, captured in Init; it gives the grid
		/// origin and the cell size used by layout and crosses.
		/// </summary>
		private Rect _defaultRect;
		/// <summary>
		/// Stored by PrepareContainer and handed to buttons added afterwards; buttons already
		/// present get new values only through UpdateHeroProgressBar.
		/// </summary>
		private float _requiredEnergyForSession;


		public event Action<Hero> HeroSelected;

		public HeroesTableControl()
		{
			// Pooled buttons are clones of the bound template, which itself stays hidden.
			_heroButtons = new ObjectPool<HeroButton>(() =>
			{
				return DisplayObject.Instantiate(_templateHero);
			});
			// Pooled crosses are clones of the hidden cross template, made visible when created.
			_crosses = new ObjectPool<Control>(() =>
			{
				var control = DisplayObject.Instantiate(_cross);
				control.Visible = true;
				return control;
			});

		}

		public IEnumerable<HeroButton> Heroes
		{
			get
			{
				return _heroButtons.ActiveItems;
			}
		}

		protected override void Init()
		{
			base.Init();

			_templateHero.Visible = false;
			_cross.Visible = false;

			_cross.Y = 0;

			_txtTitle.MultiLine = false;
			_defaultRect = new Rect(_templateHero.X, _templateHero.Y, _templateHero.Width, _templateHero.Height);

			UpdateContainersVisible();

			Utils.SystemTooltipHelper.AddSystemTooltip(_txtTitle, GetGroupTooltip, this, TooltipPosition.CentrateHorisontal);
		}

		private string _tooltip;

		private string GetGroupTooltip()
		{
			return _tooltip;
		}

		public void AddHero(Hero hero)
		{
			// Duplicate adds are ignored, so a hero appears at most once in the table.
			var heroButton = _heroButtons.ActiveItems.FirstOrDefault(b => b.Hero == hero);
			if (heroButton != null)
			{
				return;
			}
			var button = _heroButtons.GetNew();

			button.SetHero(hero);
			button.SetRequiredEnergyForSession(_requiredEnergyForSession);
			button.Click += OnHeroClick;
			button.CheckedChanged += OnHeroCheckedChanged;
			button.SetGroupContainer(Parent);
			button.Visible = true;

			// RemoveHero unsubscribes this same handler, so a removed hero no longer refreshes any
			// button.
			hero.HeroUpdated += OnHeroChanged;

			UpdateContainersVisible();

			ArrangeHeroButtons();
		}

		public void RemoveHero(Hero hero)
		{
			var heroButton = _heroButtons.ActiveItems.FirstOrDefault(x => x.Hero == hero);
			if (heroButton == null)
			{
				return;
			}
			hero.HeroUpdated -= OnHeroChanged;

			heroButton.Click -= OnHeroClick;
			heroButton.CheckedChanged -= OnHeroCheckedChanged;
			// State is reset before the button goes back to the pool, so a reused button starts
			// unchecked, hidden and at the origin.
			heroButton.Checked = false;
			heroButton.Visible = false;
			heroButton.Y = 0;
			heroButton.X = 0;

			_heroButtons.ReleaseObject(heroButton);

			UpdateContainersVisible();

			ArrangeHeroButtons();
			UpdateLocalBounds();
		}

		private void UpdateContainersVisible()
		{
			Visible = _heroButtons.ActiveItemsCount > 0;
		}

		public void PrepareContainer(float requiredEnergyForSession, HeroRankDescription rank)
		{
			_requiredEnergyForSession = requiredEnergyForSession;
			_txtTitle.Text = rank.GroupName;
			_rankIconLeft.SetRank(rank);
			_rankIconRight.SetRank(rank);
			_tooltip = TooltipResolver.ResolveNameMapText(rank.Tooltip, rank);
		}

		public void ArrangeHeroButtons()
		{
			var x = _defaultRect.x;
			var y = _defaultRect.y;
			// Buttons are reordered by the hero comparison before positions are assigned, so the
			// on-screen order follows that sort.
			_heroButtons.SortActiveItems((a, b) => HeroesViewModel.CompareHeroes(a.Hero, b.Hero));

			//Если имеется неполный ряд, размещаем его по центру становясь на него "мелко"
			if (_heroButtons.ActiveItemsCount < HEROES_IN_ROW)
			{
				// An incomplete single row shifts right by half a cell per missing slot; for
				// example, 3 heroes with cell width w shift by (5-3)*w/2 = w, which centres the
				// row.
				x += ((HEROES_IN_ROW - _heroButtons.ActiveItemsCount) * _defaultRect.width / 2.0f);
			}
			foreach (var heroButton in _heroButtons.ActiveItems)
			{
				heroButton.X = x;
				heroButton.Y = y;
				heroButton.Visible = true;

				var delta = _defaultRect.width;
				x += delta;
				// Wraps once the next cell would end past the fifth column. With origin x0 and
				// width w, after five buttons x is x0+5w and x0+6w exceeds x0+5w, so x returns to
				// x0 and y drops one row.
				if (x + delta > delta * HEROES_IN_ROW + _defaultRect.x)
				{
					x = _defaultRect.x;
					y += _defaultRect.height;
				}
			}

			UpdateCrossControls();
			UpdateLocalBounds();
		}

		private void UpdateCrossControls()
		{
			// Old crosses are hidden and returned before rebuilding, so only the crosses for the
			// current rows remain.
			foreach (var control in _crosses.ActiveItems)
			{
				control.Visible = false;
				control.Y = 0;
			}
			_crosses.ClearAllActiveItems();

			if (_heroButtons.ActiveItemsCount == 0)
				return;

			var rowsCount = Math.Ceiling(_heroButtons.ActiveItemsCount/(double)HEROES_IN_ROW);
			// The first cross straddles the bottom edge of the first row, raised by half its own
			// height plus one unit.
			var y = _defaultRect.y + _defaultRect.height - _cross.Height/2 - 1;
			// One cross per gap between rows: 7 heroes make ceil(7/5) = 2 rows and one cross,
			// while 5 heroes make one row and no cross.
			for (var i = 0; i < rowsCount - 1; i++)
			{
				var control = _crosses.GetNew();
				control.Y = y;
				control.Visible = true;
				control.MouseChildren = false;
				control.MouseEnabled = false;
				y += _defaultRect.height;
			}
		}

		private void OnHeroClick(object sender, MouseEvent e)
		{
			var heroButton = sender as HeroButton;
			if (heroButton == null || !heroButton.Checked)
			{
				return;
			}
			DispatchEvent(new PlayAskEvent(heroButton.Hero.AskSound));
		}

		private void OnHeroCheckedChanged(object sender, EventArgs e)
		{
			var heroButton = sender as HeroButton;
			// Only a change to checked selects a hero; unchecking raises nothing.
			if (heroButton == null || !heroButton.Checked)
			{
				return;
			}
			SelectedHero = heroButton.Hero;
			Flash.Utils.EventHelper.Invoke(HeroSelected, heroButton.Hero);
		}

		private Hero SelectedHero
		{
			get;
			set;
		}

		private void OnHeroChanged(Hero hero)
		{
			var heroButton = _heroButtons.ActiveItems.FirstOrDefault(x => x.Hero == hero);
			if (heroButton == null)
			{
				return;
			}
			heroButton.SetHero(hero);
		}

		public float GetLineHeight()
		{
			return _templateHero.Height;
		}

		public void UpdateHeroProgressBar(float requiredEnergyForSession)
		{
			foreach (var heroButton in _heroButtons.ActiveItems)
			{
				heroButton.UpdateProgressBar(requiredEnergyForSession);
			}
		}

		public bool IsHeroSelected()
		{
			return _heroButtons.ActiveItems.FirstOrDefault(b => b.Checked) != null;
		}

		public bool Contains(Hero hero)
		{
			var heroButton = _heroButtons.ActiveItems.FirstOrDefault(b => b.Hero == hero);
			return heroButton != null;
		}

		/// <summary>
		/// Lets child controls and other code dispatch events as if they came from this control.
		/// </summary>
		public void ForceDispatchEvent<T>(T evt) where T : Flash.Event
		{
			DispatchEvent(evt);
		}
	}
}
