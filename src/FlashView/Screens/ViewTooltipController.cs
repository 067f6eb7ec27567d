/*
 * Shows a tooltip beside a target display object, driven by events dispatched to the main
 * container. A show event records the target, placement mode and time and subscribes to the
 * container's Render event. Each render then makes the tooltip visible, measures it and the
 * target, places it with one of four placement rules and moves it to the top of the child list.
 * Fill events set the text, either directly or through TooltipResolver with hero data. A hide
 * event hides the tooltip, clears the target and unsubscribes from Render.
 */
namespace FlashView.Screens
{
    using System;
    using Flash;
    using Flash.Controls;
    using FlashView.Events;
    using UnityEngine;
    using ViewModel;
    using ViewModel.Entities;
    using ViewModel.Models;
    using Event = Flash.Event;

    internal class ViewTooltipController
    {
        /// <summary>
        /// Delay in milliseconds between the show event and the tooltip appearing; at zero it
        /// appears on the first render.
        /// </summary>
        private const int DELAY_TIME = 0;

        private readonly FlashView.Widgets.TooltipWidget _tooltip;
        private readonly DisplayObjectContainer _mainContainer;
        /// <summary>
        /// Set by a show event and cleared by a hide; while it is null the render handler does
        /// nothing.
        /// </summary>
        private InteractiveObject _currentTarget;
        private DateTime _time;
        private TooltipPosition _tooltipPosition;
        private readonly TooltipResolver _tooltipResolver;
        private readonly HeroesViewModel _heroes;


        public ViewTooltipController(FlashView.Widgets.TooltipWidget tooltip, DisplayObjectContainer mainContainer, ViewModels viewModels)
        {
            _tooltip = tooltip;
            _tooltipResolver = new TooltipResolver(viewModels.Lord);
            _heroes = viewModels.Heroes;

            this._mainContainer = mainContainer;
            this._mainContainer.AddEventListener<VisibilityTooltipEvent>(ShowHideTooltip);
            this._mainContainer.AddEventListener<SystemTooltipFillEvent>(FillSystemTooltipText);
            this._mainContainer.AddEventListener<DynamicTooltipFillEvent>(FillDynamicTooltipText);
        }

        public string TooltipText
        {
            get { return _tooltip.Text; }
            set { _tooltip.Text = value; }
        }

        private void FillSystemTooltipText(SystemTooltipFillEvent fillEvent)
        {
            TooltipText = fillEvent.Text;
        }

        private void FillDynamicTooltipText(DynamicTooltipFillEvent fillEvent)
        {
            // When NeedActiveHero is set, the event's own hero is replaced by the heroes view
            // model's active hero.
            Hero hero = fillEvent.NeedActiveHero ? _heroes.ActiveHero : fillEvent.Hero;
            // Addition is appended after resolution, so it is never processed by the resolver.
            TooltipText = _tooltipResolver.ResolveTooltip(fillEvent.SourceText, fillEvent.OverrideNameMap, fillEvent.Talent, fillEvent.UpgradeLevel,
                fillEvent.BuildingPlan, fillEvent.Building, hero, fillEvent.HeroNameMap) + fillEvent.Addition;
        }

        private void ShowHideTooltip(VisibilityTooltipEvent tooltipEvent)
        {
            if (!tooltipEvent.Show)
            {
                _tooltip.Visible = false;
                _currentTarget = null;

                // Unsubscribing stops the per-render placement, so a hidden tooltip is no longer
                // moved or made visible.
                _mainContainer.Render -= StartShowingTooltip;
                return;
            }

            _tooltipPosition = tooltipEvent.CentrateTooltip;
            _currentTarget = tooltipEvent.Target;
            _time = DateTime.Now;
            // Placement happens on every following render rather than here, so the tooltip is
            // repositioned each frame while it is shown.
            _mainContainer.Render += StartShowingTooltip;
        }

        private void StartShowingTooltip(object sender, Event @event)
        {
            // With DELAY_TIME at 0 this check never returns early.
            if ((DateTime.Now - _time).TotalMilliseconds < DELAY_TIME) return;
            if (_currentTarget == null) return;

            _tooltip.Visible = true;
            // Bounds are updated after the tooltip becomes visible and before its Width and Height
            // are read below.
            _tooltip.UpdateLocalBounds();

            // The placement rules compare this point with Screen.width and Screen.height.
            Vector2 targetPos = _currentTarget.LocalToGlobal(Vector3.zero);

            float targetWidth = _currentTarget.Width;
            float targetHeight = _currentTarget.Height;

            // For a Control, a non-zero MouseBounds dimension replaces the display size, so the
            // tooltip is placed around the hit area; a zero dimension keeps the display value.
            if (_currentTarget is Control)
            {
                Control control = (Control)_currentTarget;

                if (control.MouseBounds.width > 0)
                    targetWidth = control.MouseBounds.width;

                if (control.MouseBounds.height > 0)
                    targetHeight = control.MouseBounds.height;
            }

            _tooltip.Position = CalculateTooltipPosition(
                _tooltip.Width,
                _tooltip.Height,
                targetWidth,
                targetHeight,
                targetPos,
                _tooltipPosition);

            // Moving to the last child index keeps the tooltip drawn above the container's other
            // children.
            _mainContainer.SetChildIndex(_tooltip, _mainContainer.NumChildren - 1);
        }

        private Vector3 CalculateTooltipPosition(float tooltipWidth, float tooltipHeight, float targetWidth, float targetHeight, Vector2 targetPos, TooltipPosition tooltipPosition)
        {
            switch (tooltipPosition)
            {
                case TooltipPosition.Default:
                    return DefaultTooltipPosition(tooltipWidth, tooltipHeight, targetWidth, targetHeight, targetPos);

                case TooltipPosition.CentrateHorisontal:
                    return CentratedHorisontalTooltipPosition(tooltipWidth, tooltipHeight, targetWidth, targetPos);

                case TooltipPosition.CentrateVerticle:
                    return CentratedVerticalyTooltipPosition(tooltipWidth, tooltipHeight, targetWidth, targetHeight, targetPos);

                case TooltipPosition.DownCenterTooltip:
                    return DownCenteredTooltipPosition(tooltipWidth, targetWidth, targetHeight, targetPos);
            }

            // A placement value that matches no case leaves the tooltip at the origin.
            return new Vector3();
        }

        /// <summary>
        /// Places the tooltip just below the target and centred on it, clamped to the screen width;
        /// e.g. target x 100, width 40, tooltip width 120 gives x = 100 + (40 - 120) / 2 = 60. The
        /// vertical position is not clamped.
        /// </summary>
        private Vector3 DownCenteredTooltipPosition(float tooltipWidth, float targetWidth, float targetHeight, Vector2 targetPos)
        {
            Vector2 tooltipPosition = new Vector3();
            tooltipPosition.y = targetPos.y + targetHeight;
            tooltipPosition.x = targetPos.x + (targetWidth - tooltipWidth) / 2;

            if (tooltipPosition.x < 0)
                tooltipPosition.x = 0;

            if (tooltipPosition.x + tooltipWidth > Screen.width)
                tooltipPosition.x = Screen.width - tooltipWidth;

            return tooltipPosition;
        }

        /// <summary>
        /// Places the tooltip right of the target, centred vertically and clamped to the screen
        /// height; if it would pass the right edge it flips to the target's left, with no check
        /// against the left edge.
        /// </summary>
        private Vector3 CentratedVerticalyTooltipPosition(float tooltipWidth, float tooltipHeight, float targetWidth, float targetHeight, Vector2 targetPos)
        {
            Vector2 screen = new Vector2(Screen.width, Screen.height);
            Vector2 tooltipPosition = new Vector3();

            tooltipPosition.y = targetPos.y + (targetHeight - tooltipHeight) / 2;

            if (tooltipPosition.y < 0)
                tooltipPosition.y = 0;

            if (tooltipPosition.y + tooltipHeight > screen.y)
                tooltipPosition.y = screen.y - tooltipHeight;

            tooltipPosition.x = targetPos.x + targetWidth;

            if (tooltipPosition.x + tooltipWidth > screen.x)
                tooltipPosition.x = targetPos.x - tooltipWidth;

            return tooltipPosition;
        }

        /// <summary>
        /// Centres the tooltip horizontally on the target, clamped only at the right edge. It sits
        /// above the target if there is room, otherwise its top is aligned with the target's top.
        /// </summary>
        private static Vector2 CentratedHorisontalTooltipPosition(float tooltipWidth, float tooltipHeight, float targetWidth, Vector2 targetPos)
        {
            Vector2 screen = new Vector2(Screen.width, Screen.height);
            Vector2 tooltipPosition = new Vector3();

            tooltipPosition.x = targetPos.x + (targetWidth - tooltipWidth) / 2;

            if (tooltipPosition.x + tooltipWidth > screen.x)
                tooltipPosition.x = screen.x - tooltipWidth;

            if (targetPos.y - tooltipHeight >= 0)
                tooltipPosition.y = targetPos.y - tooltipHeight;
            else
                tooltipPosition.y = targetPos.y;

            return tooltipPosition;
        }

        /// <summary>
        /// Prefers the space above the target, left-aligned with it and shifted left by any
        /// overflow. For example, with screen 800, target x 750 and tooltip width 120, the right
        /// corner is 870, d is 70 and x becomes 680. Without room above, it sits beside the target
        /// and, if that goes off the left edge, drops below it centred.
        /// </summary>
        private Vector3 DefaultTooltipPosition(float tooltipWidth, float tooltipHeight, float targetWidth, float targetHeight, Vector2 targetPos)
        {
            Vector2 screen = new Vector2(Screen.width, Screen.height);
            Vector2 tooltipPosition = new Vector3();

            float tooltipRightCorner = targetPos.x + tooltipWidth;

            if (targetPos.y - tooltipHeight >= 0)
            {
                tooltipPosition.y = targetPos.y - tooltipHeight;
                float d = tooltipRightCorner > screen.x ? tooltipRightCorner - screen.x : 0;

                tooltipPosition.x = targetPos.x - d;
            }
            else
            {
                tooltipPosition.y = targetPos.y;

                // The sum is target x + tooltip width + target width, which is where a tooltip
                // placed right of the target would end.
                if (tooltipRightCorner + targetWidth < screen.x)
                {
                    tooltipPosition.x = targetPos.x + targetWidth;
                }
                else
                {
                    tooltipPosition.x = targetPos.x - tooltipWidth;
                }

                if (tooltipPosition.x < 0)
                {
                    tooltipPosition.y = targetPos.y + targetHeight;
                    tooltipPosition.x = targetPos.x + (targetWidth - tooltipWidth) / 2;
                }
            }

            return tooltipPosition;
        }
    }
}
