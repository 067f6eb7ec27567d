/*
 * A crystal progress indicator whose timeline frames 1 to 100 stand for a percentage. In the sleep
 * state it instead plays a final sequence from frame 101 to the last frame, together with a
 * breaking-crystal child, watching Render until the last frame is reached. It also shows the
 * current talent's icon, raises tooltip fill and visibility events on hover, and forwards icon
 * clicks as TalentClick.
 */
using System;
using Flash;
using Flash.Controls;
using FlashView.Events;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;
using FlashView.ViewEntities;
using Flash.Utils;

namespace FlashView.Controls
{
    internal class CrystalAnimatedProgress : Control
    {
        [Bind("crystalIco_mc")]
        private readonly ImageBox _icoUpperCrystal = new ImageBox();

        [Bind("breakingCrystal_mc")]
        private readonly MovieClip _breakingCrystal = new MovieClip();

        [Bind("sparks")]
        private readonly MovieClip _sparks = new MovieClip();

        [Bind("crystal_mc")]
        private readonly MovieClip _startCrystal = new MovieClip();

        private Talent _talent;
        /// <summary>
        /// True while the final sequence runs and OnRender is subscribed.
        /// </summary>
        private bool _animationIsPlaing;

        public CrystalAnimatedProgress()
        {

        }

        /// <summary>
        /// Raised only while a talent is set.
        /// </summary>
        public event Action<object, MouseEvent> TalentClick;
        protected override void Init()
        {
            base.Init();
            _icoUpperCrystal.MouseOver += OnTalentMouseOver;
            _icoUpperCrystal.MouseOut += OnTalentMouseOut;
            _icoUpperCrystal.Click += OnTalentClicked;
            _icoUpperCrystal.SizeMode = ImageSizeMode.StretchToCurrent;

            // Only the icon takes mouse input, so hover and click come from it alone.
            _startCrystal.MouseEnabled = false;
            _breakingCrystal.MouseChildren = false;
            _sparks.MouseChildren = false;

            _sparks.Visible = false;
        }

        private void OnTalentClicked(object sender, MouseEvent e)
        {
            if (_talent != null)
            {
                EventHelper.Invoke(TalentClick, sender, e);
            }
        }

        public void SetProgress(int progress, bool playAnimation, WorkingState workingState)
        {
            // Values outside 0..100, or a timeline with no frames, leave the display unchanged.
            if (progress < 0 || progress >100 || TotalFrames ==0)
                return;
            // Leaving the sleep state cancels the frame watch of a running final sequence.
            if (workingState != WorkingState.Sleep && _animationIsPlaing)
            {
                Render -= OnRender;
                _animationIsPlaing = false;
            }
            if (workingState == WorkingState.Off)
            {
                StopChildren();
            }
            if (workingState == WorkingState.Work)
            {
                PlayChildren();
            }
            // In sleep, the first call with playAnimation starts the sequence; while it runs, or
            // while playing is requested, nothing changes; otherwise the final frame is shown at
            // rest.
            if (workingState == WorkingState.Sleep)
            {
                if (playAnimation && !_animationIsPlaing)
                {
                    GotoAndPlay(101);
                    _breakingCrystal.GotoAndPlay(1);
                    _animationIsPlaing = true;
                    Render += OnRender;

                    return;
                }
                if (playAnimation || _animationIsPlaing)
                    return;

                StopFinalAnimation();
                return;

            }
            // Only non-sleep states reach this point; the progress value is used as the frame
            // number, e.g. 40 shows frame 40.
            GotoAndStop(progress);
        }

        private void StopFinalAnimation()
        {
            GotoAndStop(TotalFrames);
            _breakingCrystal.GotoAndStop(1);
        }

        private void OnRender(object sender, Event e)
        {
            // Stops watching once the last frame is reached; the timeline is left at that frame.
            if (CurrentFrame == TotalFrames)
            {
                Render -= OnRender;
                _animationIsPlaing = false;
            }
        }

        public void SetTalent(Talent talent)
        {
            // A different talent, or null on either side, cancels a running sequence and jumps to
            // the final frame; the same talent id keeps the sequence running.
            if ((talent == null || _talent == null || _talent.Id != talent.Id))
            {
                Render -= OnRender;
                if (_animationIsPlaing)
                {
                    _animationIsPlaing = false;
                    StopFinalAnimation();
                }
            }
            _talent = talent;
            _icoUpperCrystal.Image = (talent !=null) ?talent.Image: string.Empty;
            // A hovered icon gets its tooltip refilled immediately, without waiting for a new
            // mouse-over.
            if (_talent != null && _icoUpperCrystal.IsMouseOver())
                DispatchFillTooltipEvent();
        }

        private void OnTalentMouseOut(object sender, MouseEvent e)
        {
            DispatchEvent(new VisibilityTooltipEvent(false, this));
        }

        private void OnTalentMouseOver(object sender, MouseEvent e)
        {
            if (_talent == null)
            {
                return;
            }
            DispatchFillTooltipEvent();
            DispatchEvent(new VisibilityTooltipEvent(true, this));
        }

        private void DispatchFillTooltipEvent()
        {
            // Reads the talent's tooltip, so callers first check that a talent is set.
            DispatchEvent(new DynamicTooltipFillEvent(_talent, _talent.Tooltip, false));
        }
    }
}
