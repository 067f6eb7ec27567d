/*
 * Shows a price as text and styles it by currency and by whether it can be paid.
 */
using Flash;
using Flash.Controls;
using UnityEngine;
using Color = UnityEngine.Color;

namespace FlashView.Controls.Bath
{
    internal class CostControl : Control
    {
        [Bind("silver_txt")]
        private readonly TextField _txtCost = new TextField();

        public void SetCost(int cost)
        {
            _txtCost.Text = cost.ToString();
        }

        public void UpdatePriceColor(bool isEnouthMoney, PriceType priceType)
        {
            // The frame number equals the enum value, 1 for silver and 2 for gold. An affordable
            // silver price is white, an affordable gold price is yellow, and a price that cannot
            // be paid is red with filters on.
            GotoAndStop((int) priceType);

            var enableColor = priceType == PriceType.Silver ? Color.white : Color.yellow;

            _txtCost.TextColor = isEnouthMoney
                                     ? enableColor
                                     : new Color(1.0f, 0.0f, 0.0f);
            _txtCost.EnableFilters = !isEnouthMoney;
        }

        public enum PriceType
        {
            Silver = 1,
            Gold = 2,
        }
    }
}
