/*
 * Drives a two-button production control whose look and click meaning both follow a
 * StartFinishBlockState. Setting State picks which button is shown and its localized label.
 * OnClick later reads the same stored state to decide which of four events to raise, so State must
 * be set before clicks arrive for them to be routed as intended. Enabled switches both buttons
 * together. A separate animation shows that a hurry-up request is pending.
 */
namespace FlashView.Controls.Bath
{
    using System;
    using Flash;
    using Flash.Controls;
    using Flash.Utils;
    using UnityEngine;

    internal class StartFinishBlock : Control
    {
        /// <summary>
        /// Read by OnClick on every click, so routing always follows the last value given to State.
        /// </summary>
        private StartFinishBlockState _state;

        private bool _enabled;

        private bool _isWaitingHurryUpResponse;

        [Bind("finish_btn")]
        private readonly TextButton _btnFinish = new TextButton();

        [Bind("start_btn")]
        private readonly TextButton _btnStart = new TextButton();

        [Bind("speedFX_mc")]
        private readonly MovieClip _waitingHurryUpAnimation = new MovieClip();

        public event Action<MouseButton> StartClick;

        public event Action HurryUp;

        public event Action Collect;

        public event Action Fill;

        public StartFinishBlockState State
        {
            get
            {
                return this._state;
            }

            set
            {
                // The field is stored before the switch, so a value with no case still becomes the
                // state OnClick routes on, while the buttons keep their previous look.
                this._state = value;
                switch (value)
                {
                    // Start, Collect and Fill all reuse the start button with different text; only
                    // HurryUp swaps to the finish button.
                    case StartFinishBlockState.Start:
                        this._btnStart.Visible = true;
                        this._btnStart.Text = UILocalization.TextResources.ResourcesProductionStart;
                        this._btnFinish.Visible = false;
                        break;
                    case StartFinishBlockState.HurryUp:
                        this._btnStart.Visible = false;
                        this._btnFinish.Visible = true;
                        this._btnFinish.Text = UILocalization.TextResources.ResourcesProductionSpeedUp;
                        break;
                    case StartFinishBlockState.Collect:
                        this._btnStart.Visible = true;
                        this._btnFinish.Visible = false;
                        this._btnStart.Text = UILocalization.TextResources.ResourcesProductionCollect;
                        break;
                    case StartFinishBlockState.Fill:
                        this._btnStart.Visible = true;
                        this._btnFinish.Visible = false;
                        this._btnStart.Text = UILocalization.TextResources.ResourcesProductionFill;
                        break;
                }
            }
        }

        public bool Enabled
        {
            get
            {
                return this._enabled;
            }

            set
            {
                this._enabled = value;
                // Both buttons get the flag even though only one is visible, so a later State
                // change does not reveal a button with a stale enabled flag.
                this._btnStart.Enabled = value;
                this._btnFinish.Enabled = value;
            }
        }

        protected override void Init()
        {
            base.Init();
            // Both buttons share one handler, which picks the event by the stored state rather
            // than by sender.
            this._btnStart.Click += this.OnClick;
            this._btnFinish.Click += this.OnClick;
            // Right clicks are switched on for the start button only, and OnClick still drops them
            // unless the state is Start.
            this._btnStart.AllowRightClicks = true;
        }

        private void OnClick(object sender, MouseEvent e)
        {
            // Non-left clicks are ignored in every state except Start. For example, a right click
            // while State is Collect returns here and raises nothing, while a right click in Start
            // reaches StartClick with MouseButton.Right.
            if (e.Button != MouseButton.Left && this._state != StartFinishBlockState.Start)
            {
                return;
            }

            switch (this._state)
            {
                case StartFinishBlockState.Start:
                    // StartClick is the only event that carries the mouse button, so its handlers
                    // can tell left from right.
                    EventHelper.Invoke(this.StartClick, e.Button);
                    break;
                case StartFinishBlockState.HurryUp:
                    EventHelper.Invoke(this.HurryUp);
                    break;
                case StartFinishBlockState.Collect:
                    EventHelper.Invoke(this.Collect);
                    break;
                case StartFinishBlockState.Fill:
                    EventHelper.Invoke(this.Fill);
                    break;
            }
        }

        /// <summary>
        /// Calls that repeat the flag already in effect return early, so repeated true calls do not
        /// restart the animation from frame 1.
        /// </summary>
        public void SetWaitingHurryUpResponseAnimation(bool isWaitingHurryUpResponse)
        {
            if (this._waitingHurryUpAnimation == null)
            {
                return;
            }

            if (this._isWaitingHurryUpResponse == isWaitingHurryUpResponse)
            {
                return;
            }

            this._isWaitingHurryUpResponse = isWaitingHurryUpResponse;

            // True restarts the clip from frame 1 and plays it; false stops it on frame 1.
            if (isWaitingHurryUpResponse)
            {
                this._waitingHurryUpAnimation.GotoAndPlay(1);
            }
            else
            {
                this._waitingHurryUpAnimation.GotoAndStop(1);
            }
        }
    }
}
