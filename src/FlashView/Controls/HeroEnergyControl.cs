/*
 * Drives an energy display made of a main bar, a row of marker bars cloned from a hidden template,
 * and a looping charge animation. Each of the three property setters stores its value and redraws
 * through UpdateControls. UpdateControls sets the main bar, then UpdateSessionEnergyPoints grows
 * the marker pool when needed and shows one marker for each full multiple of
 * RequiredEnergyForSession that Energy reaches. ShowChargeAnimation starts the charge clip at the
 * main bar's value, and the EnterFrame handler added in Init restarts it at the current value each
 * time it reaches its last frame.
 */
namespace FlashView.Controls
{
    using FlashView.Utils;
    using Flash;
    using Flash.Controls;
    using System.Collections.Generic;

    internal class HeroEnergyControl : Control
    {
        private float _requiredEnergyForSession;
        private float _energy;
        private float _maxEnergy;

        [Bind("roundBar")]
        private readonly ProgressBar _energyProgress = new ProgressBar();
        [Bind("fameMarkerAnim")]
        private readonly ProgressBar _templateSessionEnergyPointsProgress = new ProgressBar();
        [Bind("charge_mc")]
        private readonly ProgressBar _chargeAnimation = new ProgressBar();
        private readonly List<ProgressBar> _sessionEnergyPoints = new List<ProgressBar>();

        public float RequiredEnergyForSession
        {
            get { return _requiredEnergyForSession; }
            set
            {
                _requiredEnergyForSession = value;
                UpdateControls();
            }
        }

        public float Energy
        {
            get { return _energy; }
            set
            {
                _energy = value;
                UpdateControls();
            }
        }

        public float MaxEnergy
        {
            get { return _maxEnergy; }
            set
            {
                _maxEnergy = value;
                UpdateControls();
            }
        }

        public void ShowChargeAnimation(bool show)
        {
            if (!show)
            {
                _chargeAnimation.Visible = false;
                return;
            }

            // Calling again while the clip is shown leaves it running instead of restarting it.
            if (_chargeAnimation.Visible)
            {
                return;
            }

            _chargeAnimation.Visible = true;
            _chargeAnimation.Value = _energyProgress.Value;
            _chargeAnimation.Play();
        }

        protected override void Init()
        {
            // The template is only a source for clones and stays hidden.
            _templateSessionEnergyPointsProgress.Visible = false;
            _energyProgress.IgnoreParentFiltersSwitching = true;
            UpdateControls();
            
            _chargeAnimation.Visible = false;
            _chargeAnimation.IgnoreParentFiltersSwitching = true;
            _chargeAnimation.EnterFrame += OnChargeEnterFrame;
        }

        private void UpdateControls()
        {
            // The bar takes whatever MathUtils.CalcPercent returns for energy against max energy,
            // cut to int; its filters are on only while energy is below one session's requirement.
            _energyProgress.Value = (int)MathUtils.CalcPercent(_energy, _maxEnergy);
            _energyProgress.EnableFilters = _energy < _requiredEnergyForSession;

            UpdateSessionEnergyPoints();
        }

        private void UpdateSessionEnergyPoints()
        {
            // A zero or negative requirement would make the division below invalid or negative, so
            // all markers are hidden instead.
            if (_requiredEnergyForSession <= 0)
            {
                HideSessionPointsControls();
                return;
            }

            // Number of whole sessions that fit in max energy; e.g. max 100 and required 30 give
            // 3.
            int count = (int)(_maxEnergy / _requiredEnergyForSession);
            CreateSessionPointsControls(count);

            // Everything is hidden first, then markers are shown from the start; with energy 65
            // and required 30, the markers at 30 and 60 show and the loop stops at 90 because 90 >
            // 65.
            HideSessionPointsControls();
            float energy = _requiredEnergyForSession;

            foreach (var energyPoint in _sessionEnergyPoints)
            {
                if (energy > _energy)
                { 
                    break; 
                }

                energyPoint.Visible = true;
                energyPoint.Value = (int)MathUtils.CalcPercent(energy, _maxEnergy);
                energy += _requiredEnergyForSession;
            }
        }

        private void CreateSessionPointsControls(int count)
        {
            // The pool only grows: when count drops, the surplus markers stay in the list, and the
            // loop above walks the whole list, limited only by energy.
            int remainedCount = count - _sessionEnergyPoints.Count;
            if (remainedCount <= 0)
            {
                return;
            }

            for (var i = 0; i < remainedCount; i++)
            {
                var point = DisplayObject.Instantiate<ProgressBar>(_templateSessionEnergyPointsProgress);
                _sessionEnergyPoints.Add(point);
            }
        }

        private void HideSessionPointsControls()
        {
            foreach (var point in _sessionEnergyPoints)
            {
                point.Visible = false;
            }
        }

        private void OnChargeEnterFrame(object sender, Event e)
        {
            // On the last frame the clip is restarted with the main bar's current value, so the
            // charge loops and follows energy changes.
            if (_chargeAnimation.CurrentFrame == _chargeAnimation.TotalFrames - 1)
            {
                _chargeAnimation.Stop();
                _chargeAnimation.Value = _energyProgress.Value;
                _chargeAnimation.Play();
            }
        }
    }
}
