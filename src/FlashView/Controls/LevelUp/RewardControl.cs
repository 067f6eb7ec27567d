using System;
using Flash;
using Flash.Controls;
using FlashView.Controls.Bath;
using FlashView.Utils;
using FlashView.ViewEntities;

namespace FlashView.Controls.LevelUp
{
    /// <summary>
    /// One reward slot: a resource with its amount here, other kinds in the derived slots. The
    /// tooltip is filled, when the pointer comes over the slot, by the action its Show method set.
    /// </summary>
    internal class RewardControl : Control
    {
        [Bind("back")]
        [FramesCountConstraint(2)]
        protected readonly MovieClip Back = new MovieClip();

        [Bind("count_txt")]
        protected readonly TextField TxtResourceCount = new TextField();

        [Bind("res")]
        protected readonly ResourceIcon ResourseIcon = new ResourceIcon();

        private Action _dispatchFillTooltipAction;
        private bool _tooltipShown;

        /// <summary>
        /// Hides every part of the slot; each Show method then shows the parts of its kind.
        /// </summary>
        protected virtual void HideAll()
        {
            TxtResourceCount.Visible = false;
            ResourseIcon.Visible = false;
            _dispatchFillTooltipAction = null;
        }

        public void ShowResource(ResourceIconType resourceType, int resourceCount)
        {
            HideAll();
            TxtResourceCount.Visible = ResourseIcon.Visible = true;
            TxtResourceCount.Text = resourceCount.ToString();
            ResourseIcon.SwitchToResource(resourceType);
            SetDispatchFillTooltipAction(() => this.DispatchEvent(new SystemTooltipFillEvent(resourceType.GetName())));
        }

        /// <summary>
        /// The action that fills the tooltip with the text of what the slot shows.
        /// </summary>
        protected void SetDispatchFillTooltipAction(Action dispatchFillTooltipAction)
        {
            _dispatchFillTooltipAction = dispatchFillTooltipAction;
        }

        protected override void OnMouseOver(MouseEvent args)
        {
            base.OnMouseOver(args);
            if (_dispatchFillTooltipAction == null)
            {
                return;
            }
            _tooltipShown = true;
            _dispatchFillTooltipAction();
            DispatchEvent(new VisibilityTooltipEvent(true, this));
        }

        protected override void OnMouseOut(MouseEvent args)
        {
            base.OnMouseOut(args);
            if (!_tooltipShown)
            {
                return;
            }
            _tooltipShown = false;
            DispatchEvent(new VisibilityTooltipEvent(false, this));
        }
    }
}
