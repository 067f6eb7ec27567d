/*
 * Buy button that shows one price and switches the resource icon frame to match its currency. Its
 * enabled state combines the caller's wish with an affordability check. SetPrice and SetCash both
 * rerun UpdateCostColor, which compares the chosen price against the cash and recolors the cost
 * text.
 */
using Flash;
using Flash.Controls;
using FlashView.Utils;
using UnityEngine;
using ViewModel.Entities;

namespace FlashView.Controls
{
    [FramesCountConstraint(3)]
    internal class BuyButton : TextButton
    {
        [Bind("cost_txt")]
        private readonly TextField _txtCost = new TextField();
        [Bind("gold_mc")]
        private readonly Flash.Controls.Control _resource = new Flash.Controls.Control();

        private ResourcePack _price;
        private ResourcePack _cash;

        private PriceType _currentPriceType;

        /// <summary>
        /// The values double as frame numbers of the resource icon, 1 to 3, which match the
        /// three-frame constraint on the class.
        /// </summary>
        private enum PriceType
        {
            Gold = 1,
            Silver = 2,
            Crystal = 3
        }

        /// <summary>
        /// Enabled reflects both flags, but the public setter changes only the user flag, so an
        /// unaffordable price keeps the button disabled whatever the caller sets.
        /// </summary>
        private bool _enabledByUser = true;
        private bool _enabledByCode = true;

        public BuyButton()
        {
        }

        public override bool Enabled
        {
            get { return base.Enabled; }
            set
            {
                _enabledByUser = value;
                UpdateEnabledState();
            }
        }

        private void UpdateEnabledState()
        {
            base.Enabled = _enabledByUser && _enabledByCode;
        }

        protected override void Init()
        {
            base.Init();
            _txtCost.AutoWidth = true;
            _txtCost.MultiLine = false;
        }

        public void SetPrice(ResourcePack price)
        {
            SetPrice(price, false);
        }

        public void SetPrice(ResourcePack price, bool isNeedFormatPrice)
        {
            _price = price;

            var cost = 0;
            // Picks the first positive amount in gold, silver, crystal order; if all three are
            // zero, the price is stored but the text, icon and color keep their previous values.
            if (price.Gold > 0)
            {
                _currentPriceType = PriceType.Gold;
                cost = price.Gold;
            }
            else if (price.Silver > 0)
            {
                _currentPriceType = PriceType.Silver;
                cost = price.Silver;
            }
            else if (price.Crystal > 0)
            {
                _currentPriceType = PriceType.Crystal;
                cost = price.Crystal;
            }
            else return;

            _txtCost.Text = isNeedFormatPrice ? FormattingUtils.GetCostFormattedText(cost) : cost.ToString();
            _resource.GotoAndStop((int)_currentPriceType);
            UpdateCostColor();
        }

        public void SetCash(ResourcePack cash)
        {
            _cash = cash;
            UpdateCostColor();
        }

        private void UpdateCostColor()
        {
            var result = false;

            switch (_currentPriceType)
            {
                case PriceType.Gold:
                    result = _price.Gold <= _cash.Gold;
                    break;
                case PriceType.Silver:
                    result = _price.Silver <= _cash.Silver;
                    break;
                case PriceType.Crystal:
                    result = _price.Crystal <= _cash.Crystal;
                    break;
            }
            // Gold prices never disable the button; silver or crystal prices disable it when cash
            // is short. Example: a price of 50 silver with 30 silver in cash makes result false,
            // so the button disables and the cost turns red with filters on.
            _enabledByCode = _currentPriceType == PriceType.Gold || result;
            UpdateEnabledState();
            _txtCost.TextColor = Enabled ? Color.white : new Color(1, 0, 0);
            _txtCost.EnableFilters = !Enabled;
        }
    }
}
