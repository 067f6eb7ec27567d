/*
 * A talent slot button from which a hero's talent can be moved out. Left mouse down starts a drag,
 * while right mouse down or a left double-click dispatches a quick-drop event with the same drag
 * object; the right-click version also names a sound to play. A drag object is built only when
 * there is a talent with an icon image, the button is enabled and the active hero is hired.
 * Setting Talent also updates the active-talent frame and the cached action bar index.
 */
using Flash;
using Flash.Controls;
using FlashView.Events;
using FlashView.Windows;
using ViewModel.Entities;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Controls
{
	/// <summary>
	/// Класс кнопки таланта в "Активных умениях"
	/// </summary>
	internal class TalentButton : UpgradeTalentItem
	{
		[Bind("redArrow")]
		private readonly MovieClip _arrow = new MovieClip();
		[Bind("activeTalent")]
		private readonly MovieClip _activeTalantFrame = new MovieClip();

		public TalentButton()
		{
		}

		public int ActionBarIndex
		{
			get;
			private set;
		}

		public Hero ActiveHero
		{
			get;
			set;
		}

		public LibraryViewModel LibraryViewModel
		{
			get;
			set;
		}

		public override Talent Talent
		{
			get
			{
				return base.Talent;
			}
			set
			{
				base.Talent = value;
				_activeTalantFrame.Visible = value != null && value.IsActive;
				// -1 marks the absence of a talent.
				ActionBarIndex = Talent != null ? Talent.ActionBarIndex : -1; 
			}
		}

		protected override void Init()
		{
			base.Init();
			_arrow.Visible = false;
		}

		protected override void OnMouseDown(MouseEvent args)
		{
			switch (args.Button)
			{
				case MouseButton.Left:
					StartDraging();
					break;
				case MouseButton.Right:
					QuickDropTalentSet2Inv("ButtonCancelSmall");
					break;
			}
		}

		protected override void OnMouseDoubleClick(MouseEvent args)
		{
			switch (args.Button)
			{
				case MouseButton.Left:
					QuickDropTalentSet2Inv(null);
					break;
			}
		}

		protected override DragNDrop.DragObject CreateDragObject()
		{
			if (Talent == null)
			{
				return null;
			}

			if (Icon.Image == null || !Enabled)
			{
				return null;
			}
			if (ActiveHero == null)
			{
				return null;
			}
			if (!ActiveHero.IsHired)
			{
				return null;
			}
			// LibraryViewModel must be assigned before any drag or quick drop, since its full flag
			// is read here; the talent's origin is given as the column position.
			return new DragNDrop.TalentSetDragObject(Talent, TalentPosition.Column, ActionBarIndex, ActiveHero, Icon, LibraryViewModel.IsLibraryFull);
		}

		private void StartDraging()
		{
			var dragObject = CreateDragObject();
			if (dragObject != null)
			{
				DragNDrop.DnDController.TryStartDrag(dragObject);
			}
		}

		private void QuickDropTalentSet2Inv(string soundToPlay)
		{
			var dragObject = CreateDragObject();
			if (dragObject != null)
			{
				DispatchEvent(new QuickDropTalentSetEvent(dragObject, soundToPlay));
				// The tooltip is hidden only when a quick drop was actually dispatched.
				HideTalentTooltip();
			}
		}

		public void SetImageSizeMode(ImageSizeMode mode)
		{
			if (Icon != null)
			{
				Icon.SizeMode = mode;
			}
		}

		protected override DynamicTooltipFillEvent CreateToolTipEvent()
		{
			var tooltipEvent = base.CreateToolTipEvent();
			if (Talent != null && Talent.TalentsKit != null && ActiveHero != null)
			{
				// For a kit talent with a hero present, the tooltip resolves names against the
				// hero's talent set and that kit.
				tooltipEvent.OverrideNameMap = new KitNameMap(ActiveHero.TalentSet, Talent.TalentsKit);
			}
			return tooltipEvent;
		}
	}
}
