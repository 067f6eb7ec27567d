/*
 * Animates a ring of talent icons for the alchemy screen. InitAlchemyTalents clones a hidden icon
 * template once per talent and spreads the clones over a half turn of an ellipse centred on the
 * spin button. One shared cubic ease-out tween drives the AngleChange property; its setter
 * converts each new tween value into a delta and subtracts that delta from every item's angle, so
 * successive frames rotate the ring incrementally. Arrow buttons spin by one or two steps, and
 * RollToTalent spins the chosen talent into the starting slot. When a motion finishes, the
 * tween-tracking values are reset, so the next spin starts from zero.
 */
using System;
using System.Collections.Generic;
using Flash;
using Flash.Controls;
using Flash.Tweens;
using FlashView.Controls;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.Buildings;
using FlashView.ViewEntities;

using BuildingBlock = FlashView.Controls.BuildingBlock;


namespace FlashView.Windows
{
	internal class AlchemyWindow : WindowWithAnimatedHeader
	{
		public float YOffSet { private get; set; }

		public float XOffSet { private get; set; }

		[Bind("alchemy_txt")] private readonly TextField _txtAlchemyHeader = new TextField();
		[Bind("desc_txt")] private readonly TextField _txtExamYourLuck = new TextField();
		[Bind("insert_txt")] private readonly TextField _txtIncertCrystal = new TextField();
		[Bind("rotate_txt")] private readonly TextField _txtSpin = new TextField();
		[Bind("left2_txt")] private readonly TextField _txtFirstResource = new TextField();
		[Bind("left_txt")] private readonly TextField _txtSecondResource = new TextField();
		[Bind("right_txt")] private readonly TextField _txtThirdResource = new TextField();
		[Bind("right2_txt")] private readonly TextField _txtFourthResource = new TextField();

		[Bind("alchemyClose_btn")] private readonly TextButton _btnCloseButton = new TextButton();
		[Bind("Rotate_btn")] private readonly Button _btnSpin = new Button();
		[Bind("alchemyArrowLeft2_btn")] private readonly Button _btnArrowLeft2 = new Button();
		[Bind("alchemyArrowLeft_btn")] private readonly Button _btnArrowLeft = new Button();
		[Bind("alchemyArrowRight2_btn")] private readonly Button _btnArrowRight2 = new Button();
		[Bind("alchemyArrowRight_btn")] private readonly Button _btnArrowRight = new Button();
		[Bind("alchemyTake_btn")] private readonly Button _btnArrowTake = new Button();

		[Bind("outputTalent_mc")] private readonly ImageBox _outpuTalent = new ImageBox();
		[Bind("inputCryctal_mc")] private readonly Control _inputCryctal = new Control();
		[Bind("inputTalent_mc")] private readonly Control _inputTalent = new Control();
		[Bind("construct_mc")] private readonly BuildingBlock _buildingBlock = new BuildingBlock();
		[Bind("size")] private readonly Control _positionalSize = new Control();

		private float _ellipseCenterX;
		private float _ellipseCenterY;
		/// <summary>
		/// Ellipse radii passed to each AlchemyTalents item; the centre is taken from the spin
		/// button in Init.
		/// </summary>
		private float _ellipceRadX = 170.0f;
		private float _ellipceRadY = 70.0f;

		private readonly List<AlchemyTalents> _items = new List<AlchemyTalents>();
		private Tween<AlchemyWindow> _spinTween;
		private float offsetAngle = 0.0f;
		/// <summary>
		/// Tween duration of one step; two-step spins double it and RollToTalent multiplies it by
		/// the item count.
		/// </summary>
		private float _oneStepDuration = 0.7f;

		public override Type RelatedWindow
		{
			get { return typeof (Object); }
		}

		public override MainPanelType PanelToOpen
		{
			get { return MainPanelType.MapOnly; }
		}

		public AlchemyWindow()
		{
		}

		protected override void Init()
		{
			base.Init();
			Visible = false;
			_outpuTalent.Visible = false;
			// The ellipse centre is the spin button's midpoint, so it must be read after base.Init
			// has laid out the bound controls.
			_ellipseCenterX = _btnSpin.X + _btnSpin.Width/2;
			_ellipseCenterY = _btnSpin.Y + _btnSpin.Height/2;


			_btnSpin.Click += StartSpin;
			_btnArrowLeft.Click += SpinOneTimeLeft;
			_btnArrowRight.Click += SpinOneTimeRight;
			_btnArrowLeft2.Click += SpinTwoTimeLeft;
			_btnArrowRight2.Click += SpinTwoTimeRight;
			
			_spinTween = new Tween<AlchemyWindow>(
				this,
				container => container.AngleChange,
				Easing.EaseOut,
				EasingType.Cubic);

			_spinTween.Start();
			_spinTween.Stop();
			// Resetting on finish matters because each spin starts the tween at 0: without it, the
			// first frame would jump from the previous end value back to 0 and undo the last
			// rotation.
			_spinTween.MotionFinish += ResetOffset;
			_btnCloseButton.Click += CloseAlchemyWindow;
		}

		private void CloseAlchemyWindow(object sender, MouseEvent e)
		{
			Close();
		}

		private void SpinTwoTimeRight(object sender, MouseEvent e)
		{
			// Precedence makes this (PI / count) * 2; with 4 items one step is about 0.785 radians
			// and this spin is about 1.571.
			StartTalentSpining(0, (float)Math.PI / _items.Count*2, _oneStepDuration * 2);
		}

		private void SpinTwoTimeLeft(object sender, MouseEvent e)
		{
			StartTalentSpining(0, -(float)Math.PI / _items.Count*2, _oneStepDuration * 2);
		}

		private void SpinOneTimeRight(object sender, MouseEvent e)
		{
			// A positive end decreases every item's angle, because the AngleChange setter
			// subtracts the delta.
			StartTalentSpining(0, (float) Math.PI / _items.Count, _oneStepDuration);
		}

		private void SpinOneTimeLeft(object sender, MouseEvent e)
		{
			StartTalentSpining(0, -(float) Math.PI / _items.Count, _oneStepDuration);
		}

		private void ResetOffset()
		{
			offsetAngle = 0.0f;
			_angleChange = 0;
		}

		private void StartSpin(object sender, MouseEvent e)
		{
		}

		private float _angleChange;

		public float AngleChange
		{
			get { return _angleChange; }
			set
			{
				// Only the change since the previous tween value is applied; for example, values
				// 0.2 then 0.5 rotate items by 0.2 and then by 0.3.
				offsetAngle = value - _angleChange;
				_angleChange = value;
				foreach (var alchemyTalent in _items)
				{
					alchemyTalent.Angle -= offsetAngle;
				}
			}
		}

		public void InitAlchemyTalents(List<Talent> talents)
		{
			// An empty list returns early, which also avoids dividing PI by zero.
			if(talents.Count == 0)
			{
				return;
			}
			// The step is PI divided by the count, so 4 talents get angles 0, -0.785, -1.571 and
			// -2.356, covering half of the ellipse.
			var angleStep = (float)Math.PI / talents.Count;
			var currAngle = 0.0f;
			for (var i = 0; i < talents.Count; i++)
			{
				// Each icon is a clone of the hidden template, made visible and given the talent's
				// image.
				var talent = Instantiate(_outpuTalent);
				talent.Visible = true;
				talent.Image = talents[i].Image;
				var item = new AlchemyTalents(talent, _ellipceRadX, _ellipceRadY, _ellipseCenterX, _ellipseCenterY);
				item.Angle = currAngle;
				item.ID = talents[i].Id;
				_items.Add(item);
				currAngle -= angleStep;
			}
		}

		public void RollToTalent(Talent rolledTalent)
		{
			// A talent id not found among the items leaves need at -1 and skips the roll.
			var need = -1;
			for (var i = 0; i < _items.Count; i++)
			{
				if (_items[i].ID == rolledTalent.Id)
				{
					need = i;
					break;
				}
			}
			if (need == -1)
			{
				return;
			}
			// Ending at 2π plus the item's current angle a moves that item to a - (2π + a) = -2π,
			// the same spot as angle 0, after a full extra turn; the duration grows with the item
			// count, for example 0.7 × 4 = 2.8.
			StartTalentSpining(0, (float) Math.PI*2 + _items[need].Angle, _oneStepDuration*_items.Count);
		}

		private void StartTalentSpining(float begin, float end, float duration)
		{
			// Stopping first lets a new spin replace one already running; Begin is always 0, which
			// relies on _angleChange having been reset.
			_spinTween.Stop();
			_spinTween.Begin = begin;
			_spinTween.End = end;
			_spinTween.Duration = duration;
			_spinTween.Start();
		}

		protected override void OnLayout(int width, int height)
		{
			base.OnLayout(width, height);
			// Centring uses the size control, but the overflow test uses the window's Width plus
			// XOffSet; with width 1000, size 600, Width 700 and XOffSet 150, X goes from 200 to
			// 1000 - 150 - 600 = 250.
			X = ((width - _positionalSize.Width))/2;
			if (X + Width + XOffSet > width)
			{
				X = width - XOffSet - _positionalSize.Width;
			}
			// YOffSet is removed from the available height before centring, and a negative result
			// is clamped to 0.
			Y = (height - YOffSet - _positionalSize.Height)/2;
			if (Y < 0)
			{
				Y = 0;
			}
		}
	}
}
