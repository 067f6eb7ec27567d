/*
 * Price label for one resource: a frame of a multi-frame icon chosen by resource type and a
 * formatted amount. The amount turns red with filters on when it exceeds what Cash holds for that
 * resource. SetResource, SetResourceCount and the Cash setter all end in UpdateCostColor, so price
 * and cash can be set in either order.
 */
using Flash;
using Flash.Controls;
using UnityEngine;
using FlashView.Utils;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Models;

namespace FlashView.Controls
{
    internal class ResourcePriceControl : Control
    {
        public int CurrentValue { get; private set; }

        private ResourceType _currentResourceType;

        public ResourceType CurrentResourceType
        {
            get { return _currentResourceType; }
        }

        [Bind("icon"), FramesCountConstraint(10)] private readonly Control _icoResource = new Control();

        [Bind("cost_txt")] private readonly TextField _text = new TextField();

        public ResourcePriceControl()
        {
        }

        public virtual void SetResource(ResourceType resourceType, int value)
        {
            // The enum's integer value is used as the icon frame, so values below 1 or above the
            // clip's frame count are ignored and the previous state is kept. With 10 frames, a
            // type with value 11 changes nothing.
            if ((int) resourceType > _icoResource.TotalFrames || (int) resourceType < 1)
                return;
            _currentResourceType = resourceType;
            _icoResource.GotoAndStop((int) resourceType);
            SetResourceCount(value);
        }

        protected void SetResourceCount(int value)
        {
            CurrentValue = value;
            _text.Text = FormattingUtils.GetCostFormattedText(value);
            UpdateCostColor();
        }

        private ResourcePack _cash;

        public virtual ResourcePack Cash
        {
            get { return _cash; }
            set
            {
                _cash = value;
                UpdateCostColor();
            }
        }

       

        private void UpdateCostColor()
        {
            // White when the price fits in the available amount. A price of 50 against 40 in stock
            // turns red.
            var isColorNormal = CurrentValue <= ResourcePackUtils.GetResourceCount(_currentResourceType, _cash);
            _text.TextColor = isColorNormal ? Color.white : new Color(1, 0, 0);
            _text.EnableFilters = !isColorNormal;
        }


    }
}
