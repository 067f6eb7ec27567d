/*
 * Accordion header button with two hover tooltips. Over the button it shows the resolved stat
 * tooltip, and over the important icon it shows a fixed important-stat text. Pointer state for the
 * button and the icon is tracked separately, and tooltip events are re-dispatched on every change.
 * ForceDispatchEvent lets other code dispatch events from this button.
 */
namespace FlashView.Controls.NewHeroManageControls
{
    using System;
    using Flash.Controls;
    using Flash;
    using FlashView.Utils;
    using ViewModel;
    using CydeRa.NameMaps;

    internal class AccordionToggleButton : ToggleTextButton, IForceEventDispathcer
    {
        public AccordionToggleButton()
        {
        }

        [Bind("important")]
        private readonly SystemTooltipControl _importantIcon = new SystemTooltipControl();

        /// <summary>
        /// Both flags decide which tooltip UpdateTooltip shows; the icon flag matters only while
        /// the button flag is set.
        /// </summary>
        private bool _isMouseOverButton;
        private bool _isMouseOverIcon;

        private String _buttonStatTooltip = String.Empty;

        protected override void Init()
        {
            base.Init();

            _importantIcon.MouseChildren = _importantIcon.MouseEnabled = true;
            TextField.MouseEnabled = true;
            // The text field gets its own system tooltip, which resolves the current stat text
            // each time it is requested.
            SystemTooltipHelper.AddSystemTooltip(TextField, () => TooltipResolver.ResolveNameMapText(_buttonStatTooltip, (INameMap[]) null), this);

            _importantIcon.MouseOver += OnImportantOver;
            _importantIcon.MouseOut += OnImportantOut;
        }

        public void SetImportant(Boolean important)
        {
            _importantIcon.Visible = important;
        }

        public void SetStatTooltip(string buttonStatTooltip)
        {
            _buttonStatTooltip = buttonStatTooltip;
        }

        private void OnImportantOut(object sender, MouseEvent e)
        {
            _isMouseOverIcon = false;
            UpdateTooltip();
        }

        private void OnImportantOver(object sender, MouseEvent e)
        {
            _isMouseOverIcon = true;
            UpdateTooltip();
        }

        protected override void OnMouseOver(MouseEvent args)
        {
            base.OnMouseOver(args);
            _isMouseOverButton = true;
            UpdateTooltip();
        }

        protected override void OnMouseOut(MouseEvent args)
        {
            base.OnMouseOut(args);
            _isMouseOverButton = false;
            UpdateTooltip();
        }

        private void UpdateTooltip()
        {
            // Leaving the button hides the tooltip whatever the icon state is.
            if (!_isMouseOverButton)
            {
                this.DispatchEvent(new VisibilityTooltipEvent(false, this));
                return;
            }

            string tooltip;
            InteractiveObject visibleTooltip;

            if (_isMouseOverIcon)
            {
                visibleTooltip = _importantIcon;
                tooltip = UILocalization.TextResources.StatisticWindowImportantStatTooltip;
            }
            else
            {
                visibleTooltip = this;
                tooltip = TooltipResolver.ResolveNameMapText(_buttonStatTooltip);
            }

            // An empty tooltip text leaves the current visibility as it is instead of showing
            // blank text.
            if (string.IsNullOrEmpty(tooltip))
            {
                return;
            }

            this.DispatchEvent(new SystemTooltipFillEvent(tooltip));
            this.DispatchEvent(new VisibilityTooltipEvent(true, visibleTooltip));
        }

        public void ForceDispatchEvent<T>(T evt) where T : Event
        {
            this.DispatchEvent(evt);
        }
    }
}
