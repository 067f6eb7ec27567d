/*
 * Base for one visual slot in a building panel scroller. It reports hovering through
 * ShowStatusLine and RemoveStatusLine so that the owning panel can update its status text. It
 * plays slot effects inside its fx child through ScrollerSlotItemAnimation. Subclasses decide
 * whether the slot holds something and set IsSlotOpened in SetupVisualState.
 */
using System;
using Flash;
using Flash.Controls;
using Flash.Utils;
using FlashView.Animations;
using FlashView.Utils;
using JetBrains.Annotations;
using CydeRa;

namespace FlashView.Controls.Bath
{
    internal abstract class BuildingPanelVisualClass : Control
    {
        [Bind("fx")]
        private readonly Control _fxContainer = new Control();

        [CanBeNull]
        public event Action ShowStatusLine;

        [CanBeNull]
        public event Action RemoveStatusLine;

        /// <summary>
        /// Set by subclasses in SetupVisualState; the panel reads it to find opened empty slots and
        /// the first unopened one.
        /// </summary>
        public bool IsSlotOpened { get; protected set; }

        public int Slot { get; set; }

        protected override void Init()
        {
            // Keeps mouse events from reaching the effect clips inside the fx child.
            _fxContainer.MouseChildren = false;
            base.Init();
        }

        protected void ShowStatusLineInvoker(bool show)
        {
            EventHelper.Invoke(show ? ShowStatusLine : RemoveStatusLine);
        }

        protected override void OnMouseOver(MouseEvent args)
        {
            ShowStatusLineInvoker(true);
        }

        protected override void OnMouseOut(MouseEvent args)
        {
            ShowStatusLineInvoker(false);
        }

        public abstract bool IsSlotEmpty();

        public void HighlightFirstNotOpenedSlot(bool highlight)
        {
            // The highlight clip is looked up by name; if it is not found, a warning is logged and
            // nothing changes. Showing it restarts the clip from frame 1, and hiding it stops the
            // clip on frame 1.
            var anim = GetChildByName("tutorialItemHighlight") as MovieClip;
            if (anim == null)
            {
                CLI.Warning("Can't find animation {0}", "tutorialItemHighlight", Name);
                return;
            }

            anim.EnableFilters = highlight;
            anim.Visible = highlight;

            if (highlight)
                anim.GotoAndPlay(1);
            else
                anim.GotoAndStop(1);
        }

        protected void StopAnimateEffects()
        {
            ScrollerSlotItemAnimation.StopAnimateSlotItemEffects(_fxContainer);
        }

        protected void AnimateDropSlotEffect()
        {
            ScrollerSlotItemAnimation.AnimateDropSlotItemEffect(_fxContainer);
        }

        protected void AnimateTakeItemEffect()
        {
            ScrollerSlotItemAnimation.AnimateTakeSlotItemEffect(_fxContainer);
        }

        public void AnimateOverEffect(bool show)
        {
            ScrollerSlotItemAnimation.AnimateOverSlotItemEffect(_fxContainer, show);
        }

        public abstract void SetupVisualState(bool isSlotOpened, bool isWorking);
    }
}
