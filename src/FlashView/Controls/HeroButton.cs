/*
 * Shows one hero as a selectable avatar with an energy bar, a level plate and overlay icons
 * explaining why the hero can't be picked. Restrict keeps a set of restriction flags; while any
 * flag is set the selection button is disabled and any check is cleared. The bar and level plate
 * appear on hover or while checked, and hide again on mouse out unless the button is checked.
 * SetHero copies the hero's avatar, energy and level into the children and updates the not-hired
 * flag.
 */
using System;
using Flash;
using Flash.Controls;
using UILocalization;
using UnityEngine;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;
using Flash.Utils;
using FlashView.Utils;

namespace FlashView.Controls
{
	internal class HeroButton : Control
	{

		public HeroButton()
		{
			// Subscribed here and removed in Destroy.
			_selHero.CheckedChanged += OnHeroChecked;
		}

		public event EventHandler<EventArgs> CheckedChanged;

		public Hero Hero { get; private set; }

		public bool Checked
		{
			get { return _selHero.Checked; }
			// A disabled button can't be checked; setting true on it leaves it unchecked.
			set { _selHero.Checked = value && _selHero.Enabled; }
		}

		public bool CanBeSelected
		{
			// True only when no restriction flag is set.
			get { return _restrictReason == RestrictionReason.None; }
		}

		[Bind("heroIcon_sel")]
		private readonly ImageSelectionButton _selHero = new ImageSelectionButton();
		[Bind("roundFrameBar_bar")]
		private readonly HeroEnergyControl _barProgress = new HeroEnergyControl();
		[Bind("startGameHeroListLevelPlate_mc")]
		private readonly HeroPanelLevel _heroLevel = new HeroPanelLevel();
		[Bind("startGameHeroExclamation_mc")]
		private readonly Control _icoExclamation = new Control();
		[Bind("hired")]
		private readonly SystemTooltipControl _alreadyPicked = new SystemTooltipControl();
		[Bind("noTalent")]
		private readonly SystemTooltipControl _notValidTalentSet = new SystemTooltipControl();
		[Bind("inTavern")]
		private readonly SystemTooltipControl _inTavern = new SystemTooltipControl();
		[Bind("noMight")]
		private readonly SystemTooltipControl _notEnoughForce = new SystemTooltipControl();

		/// <summary>
		/// Bit flags combined from RestrictionReason values.
		/// </summary>
		private RestrictionReason _restrictReason;

		protected override void Init()
		{
			base.Init();
			_selHero.AllowInBoundsCalculation = false;

			// Turns off mouse input for decorative children so hover and clicks reach the
			// selection button and the restriction overlays.
			for (int i = 0; i < NumChildren - 1; ++i)
			{
				var child = GetChildAt(i) as Control;
				if (child == null || child is SystemTooltipControl || child == _selHero)
				{ continue; }

				child.MouseEnabled = false;
				child.MouseChildren = false;
			}

			_heroLevel.MouseEnabled = _heroLevel.MouseChildren = false;
			_heroLevel.Visible = false;
			_barProgress.Visible = false;
			_icoExclamation.Visible = false;
			_selHero.AllowMouseWheel = true;

			_alreadyPicked.TooltipText = TextResources.TooltipStartGameWindowHeroAlreadyPicked;

			_selHero.MouseOver += OnHeroMouseOver;
			_selHero.MouseOut += OnHeroMouseOut;

			_alreadyPicked.MouseOver += (o, s) => ShowProgressBar();
			_alreadyPicked.MouseOut += (o, s) => HideProgressBar();

			_notValidTalentSet.MouseOver += (o, s) => ShowProgressBar();
			_notValidTalentSet.MouseOut += (o, s) => HideProgressBar();
			_notValidTalentSet.TooltipText = TextResources.TooltipTalentSetIsNotValid;

			_inTavern.TooltipText = TextResources.StartGameWindowHeroIsInTavern;

			_notEnoughForce.TooltipText = TextResources.StartGameWindow_NotEnoughForceRestriction;

		}

		public void SetGroupContainer(DisplayObjectContainer value)
		{
			_selHero.GroupContainer = value;
		}

		public void Restrict(RestrictionReason reason, bool restricted)
		{
			// XOR flips the bits only when the current state differs, so repeated calls with the
			// same value change nothing. Example: with NotHired set, Restrict(NotHired, false)
			// clears it, and a second identical call leaves it clear.
			if (IsSet(reason) != restricted)
				_restrictReason ^= reason;

			_selHero.Enabled = CanBeSelected;
			// All overlays are hidden first, then shown again for each flag still set.
			_alreadyPicked.Visible = _notValidTalentSet.Visible = _inTavern.Visible = _notEnoughForce.Visible = false;
			if (Checked && !CanBeSelected)
				Checked = false;

			if (IsSet(RestrictionReason.TamburNotUnique))
			{
				_alreadyPicked.Visible = true;
			}
			if (IsSet(RestrictionReason.NotFullTalentSet))
			{
				_notValidTalentSet.Visible = true;
			}
			if (IsSet(RestrictionReason.TavernHeroLocked))
			{
				_inTavern.Visible = true;
			}
			if (IsSet(RestrictionReason.NotEnoughForceForMap))
			{
				_notEnoughForce.Visible = true;
			}
		}

		private bool IsSet(RestrictionReason reason)
		{
			// True only when every bit of reason is set.
			return (_restrictReason & reason) == reason;
		}

		public override void Destroy()
		{
			_selHero.CheckedChanged -= OnHeroChecked;
			base.Destroy();
		}

		private void OnHeroMouseOver(object sender, MouseEvent mouseEvent)
		{
			ShowProgressBar();
			// Without a hero name no tooltip is shown, though the bar still is.
			if (Hero == null || string.IsNullOrEmpty(Hero.Name))
				return;

			DispatchEvent(new SystemTooltipFillEvent(Hero.Name));
			DispatchEvent(new VisibilityTooltipEvent(true, this));
		}

		private void OnHeroMouseOut(object sender, MouseEvent mouseEvent)
		{
			// Hides the tooltip under the same condition that showed it.
			if (Hero != null && !string.IsNullOrEmpty(Hero.Name))
				DispatchEvent(new VisibilityTooltipEvent(false, this));
			HideProgressBar();
		}

		private void ShowProgressBar()
		{
			// The bar and level plate appear only for hired heroes.
			_barProgress.Visible = Hero.IsHired;
			// The charge animation runs when the hero is busy in any building other than a tavern.
			_barProgress.ShowChargeAnimation(Hero.IsBusyInBuilding && !(Hero.BusyInBuilding is Tavern));
			_heroLevel.Visible = Hero.IsHired;
		}

		private void HideProgressBar()
		{
			// A checked hero keeps its bar and level visible.
			if (Checked) return;
			_barProgress.Visible = false;
			_barProgress.ShowChargeAnimation(false);
			_heroLevel.Visible = false;
		}

		private void OnHeroChecked(object sender, EventArgs e)
		{
			_barProgress.Visible = _selHero.Checked;
			_barProgress.ShowChargeAnimation(_selHero.Checked && Hero.IsBusyInBuilding && !(Hero.BusyInBuilding is Tavern));
			_heroLevel.Visible = _selHero.Checked;
			// Forwarded with this button as the sender.
			EventHelper.Invoke(CheckedChanged, this);
		}

		public void SetHero(Hero hero)
		{
			Hero = hero;
			UpdateHero();
		}

		public void SetRequiredEnergyForSession(float requiredEnergyForSession)
		{
			_barProgress.RequiredEnergyForSession = requiredEnergyForSession;
		}

		private void UpdateHero()
		{
			_selHero.Image = Hero.Avatar;
			_barProgress.Energy = Hero.Energy;
			_barProgress.MaxEnergy = Hero.MaxEnergy;
			// Animates only while the button is hovered or checked, matching when the bar is
			// visible.
			_barProgress.ShowChargeAnimation((IsMouseOver() || _selHero.Checked) && Hero.IsBusyInBuilding &&
											 !(Hero.BusyInBuilding is Tavern));
			_heroLevel.Level = Hero.Level;
			// Re-runs the restriction logic, which may uncheck a hero that stops being hired.
			Restrict(RestrictionReason.NotHired, !Hero.IsHired);
		}

		public void UpdateProgressBar(float requiredEnergyForSession)
		{
			// Writes only when the value differs, whereas SetRequiredEnergyForSession writes
			// unconditionally.
			if (_barProgress.RequiredEnergyForSession != requiredEnergyForSession)
				_barProgress.RequiredEnergyForSession = requiredEnergyForSession;
		}


	}
}
