/*
 * Horizontal slider whose handle position over the back bar sets a value from 0 to 1, mirrored on
 * the bar as a percentage from 0 to 100. A click on the bar moves the handle there and plays the
 * click sound. Pressing the handle starts a drag that OnRender follows each frame until the mouse
 * is released. ValueChanged fires with false while dragging and with true on a click or a release.
 */
using System;
using Unity.Components.SoundsManager;
using Flash;
using Flash.Controls;
using Flash.Utils;
using UnityEngine;
using Event = Flash.Event;
using EventType = UnityEngine.EventType;

namespace FlashView.Controls
{
	public class Slider : Control
	{
		private bool _isDraging;
		private string _clickSound = "Click";
		/// <summary>
		/// Offset between the press point and the handle's X, kept so the handle does not jump to
		/// the cursor when a drag starts.
		/// </summary>
		private float _sliderDragPoint;
		private float _selectedValue;

		[Bind("slider_btn")]
		private readonly Button _btnSlider = new Button();

		[Bind("back")]
		private readonly ProgressBar _back = new ProgressBar();

		public Slider()
		{
		}


		public event Action<bool> ValueChanged;

		protected override void Init()
		{
			base.Init();
			_btnSlider.MouseDown += OnSliderMouseDown;
			_btnSlider.MouseUp += OnSliderMouseUp;
			Click += OnClick;
			Render += OnRender;
			// Also listens on the stage, so a release away from the handle still ends the drag.
			Stage.MouseUp += OnSliderMouseUp;
		}

		private void OnClick(object sender, MouseEvent e)
		{
			Vector2 posInSlider = GlobalToLocal(FlashInput.MousePosition);

			// Clicks left of 0 or past the bar width are ignored.
			if (posInSlider.x < 0 || posInSlider.x > _back.Width)
				return;
			_btnSlider.X = posInSlider.x;
			_selectedValue = _btnSlider.X/_back.Width;
			_back.Value = (int) (_selectedValue*100);

			EventHelper.Invoke(ValueChanged, true);

			if (string.IsNullOrEmpty(_clickSound))
				return;
			Unity.Components.SoundsManager.Sound.PlayUI(_clickSound);
		}

		private void OnSliderMouseUp(object sender, MouseEvent e)
		{
			if (!_isDraging)
				return;
			_isDraging = false;
			EventHelper.Invoke(ValueChanged, true);
		}

		private void OnSliderMouseDown(object sender, MouseEvent e)
		{
			_isDraging = true;
			Vector2 posInSlider = GlobalToLocal(FlashInput.MousePosition);
			_sliderDragPoint = posInSlider.x - _btnSlider.X;
		}


		private void OnRender(object sender, Event e)
		{
			if (!_isDraging)
				return;

			Vector2 posInSlider = GlobalToLocal(FlashInput.MousePosition);

			// Cursor held beyond an end while the handle already sits at that end: nothing moves,
			// and a mouse-up seen here also ends the drag.
			if (posInSlider.x < _sliderDragPoint && _btnSlider.X == 0 ||
				posInSlider.x > _back.Width + _sliderDragPoint && _btnSlider.X == _back.Width)

			{
				if (FlashInput.CurrentEvent.type == EventType.MouseUp)
					_isDraging = false;
				return;
			}
			_btnSlider.X = posInSlider.x - _sliderDragPoint;
			if (_btnSlider.X <= 0)
				_btnSlider.X = 0;
			if (_btnSlider.X >= _back.Width)
				_btnSlider.X = _back.Width;
			// E.g. a handle at 75 on a 300-wide bar gives 0.25 and a bar value of 25.
			_selectedValue = _btnSlider.X/_back.Width;
			_back.Value = (int) (_selectedValue*100);
			EventHelper.Invoke(ValueChanged, false);
		}


		public float SelectedValue
		{
			get
			{
				return _selectedValue;
			}

			set
			{
				// Places the handle and bar without raising ValueChanged.
				_selectedValue = value;
				_btnSlider.X = _selectedValue*_back.Width;
				_back.Value = (int) (_selectedValue*100);
			}
		}
	}
}
