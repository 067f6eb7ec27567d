/*
 * A resource price control with increment buttons that step by 1000 between 0 and a maximum. The
 * maximum is the amount of the current resource in Cash, or the current value once ReachedLimit is
 * set. User changes go to SetResourceCount and raise ResourceControlUpdated, while SetValue
 * changes the value without raising it.
 */
using System;
using Flash;
using Flash.Controls;
using Flash.Utils;
using FlashView.Utils;
using ViewModel.Entities;

namespace FlashView.Controls.Guild
{
    internal class GuildBonusControl : ResourcePriceControl
    {
        public event Action ResourceControlUpdated;

        private int _resourcesAvaliable;
        private bool _reachedLimit;

        [Bind("incrementBtns")]
        private readonly IncrementButtonsControl _incButtons = new IncrementButtonsControl();

        public GuildBonusControl()
        {}

        protected override void Init()
        {
            base.Init();
            _incButtons.Enabled = true;
            _incButtons.ResourceDelta = 1000;
            _incButtons.ValueChanged += OnValueChanged;
        }

        private void OnValueChanged()
        {
            SetResourceCount(_incButtons.Value);
            EventHelper.Invoke(ResourceControlUpdated);
        }

        public override void SetResource(ResourceType resourceType, int value)
        {
            base.SetResource(resourceType, value);
            _incButtons.Value = value;
        }

        public void SetValue(int resCount)
        {
            // The handler is detached while Value is set, so a change made in code does not call
            // SetResourceCount again or raise ResourceControlUpdated.
            _incButtons.ValueChanged -= OnValueChanged;
            base.SetResource(CurrentResourceType,  resCount);
            _incButtons.Value = resCount;
            _incButtons.ValueChanged += OnValueChanged;
        }

        public override ResourcePack Cash
        {
            get
            {
                return base.Cash;
            }
            set
            {
                base.Cash = value;
                // Keeps only the amount of the current resource type, which becomes the maximum
                // while no limit is reached.
                _resourcesAvaliable = ResourcePackUtils.GetResourceCount(CurrentResourceType, value);
                SetMinMax();
            }
        }

        private void SetMinMax()
        {
            _incButtons.Min = 0;
            // Once the limit is reached, the maximum is fixed at the current value, so the amount
            // can go down to 0 but not up.
            _incButtons.Max = _reachedLimit ? CurrentValue : _resourcesAvaliable;
        }

        public bool ReachedLimit
        {
            get { return _reachedLimit; }
            set
            {
                _reachedLimit = value;
                SetMinMax();
            }
        }
    }
}
