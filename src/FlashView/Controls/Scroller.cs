/*
 * Re-raises clicks on its bound step and end buttons as its own Step and Scroll events, with this
 * control as sender. Enabled switches both buttons together.
 */
using System;
using Flash;
using Flash.Controls;
using Flash.Utils;

namespace FlashView.Controls
{
	internal class Scroller : Control
	{
		private bool _enabled;

		[Bind("step")]
		private readonly Button _btnStep = new Button();

		[Bind("end")]
		private readonly Button _btnScroll = new Button();


		public Scroller()
		{
			_btnStep.Click += OnStep;
			_btnScroll.Click += OnScroll;
		}

		public event EventHandler<EventArgs> Step;
		public event EventHandler<EventArgs> Scroll;

		public bool Enabled
		{
			get
			{
				return _enabled;
			}

			set
			{
				// Keeps the flag and both buttons in step; the getter reads only the flag.
				_enabled = value;
				_btnStep.Enabled = value;
				_btnScroll.Enabled = value;
			}
		}


		private void OnStep(object sender, MouseEvent e)
		{
			EventHelper.Invoke(Step, this);
		}

		private void OnScroll(object sender, MouseEvent e)
		{
			EventHelper.Invoke(Scroll, this);
		}
	}
}
