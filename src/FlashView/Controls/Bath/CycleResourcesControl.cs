/*
 * Counter for a production cycle that also shows a question-mark tooltip when the cycle has a
 * discount. Setting Cycle refreshes the tooltip.
 */
#region Using

using Flash;
using Flash.Controls;
using ViewModel;
using ViewModel.Entities.Buildings;

#endregion

namespace FlashView.Controls.Bath
{
    internal class CycleResourcesControl : IncrementResourceControl
    {
        #region Init

        [Bind("question")]
        private readonly SystemTooltipControl _questionControl = new SystemTooltipControl();
        #endregion

        #region Fields

        private ProductionCycle _cycle;
        #endregion

        #region Properties

        public ProductionCycle Cycle
        {
            get { return _cycle; }
            set
            {
                _cycle = value;
                UpdateCycleInfo();
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Stops at a null cycle. It sets the question mark's visibility, then leaves the tooltip
        /// unchanged until LordNameMap exists. Without a custom tooltip the discount number itself
        /// is shown; otherwise the custom text is resolved against the cycle and LordNameMap.
        /// </summary>
        private void UpdateCycleInfo()
        {
            if (Cycle == null)
                return;
            _questionControl.Visible = Cycle.Discount != 0;
            if (LordNameMap == null)
                return;
             var tooltipText = Cycle.CustomTooltip == string.Empty
                ? Cycle.Discount.ToString()
                : TooltipResolver.ResolveNameMapText(Cycle.CustomTooltip, new CydeRa.NameMaps.INameMap[]{Cycle, LordNameMap});
            _questionControl.TooltipText = tooltipText;
        }

        #endregion
    }
}
