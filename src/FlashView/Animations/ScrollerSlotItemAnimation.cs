/*
 * Plays or resets the drop, over and take effect clips of a slot control, each found as a child by
 * name. Every public method routes through AnimateEffect. AnimateEffect restarts a clip from frame
 * 1 when show is true and stops it on frame 1 otherwise. A missing clip only logs a warning.
 */
using Flash;
using Flash.Controls;
using CydeRa;

namespace FlashView.Animations
{
    public static class ScrollerSlotItemAnimation
    {
        public static void AnimateDropSlotItemEffect(this Control resourceControl)
        {
            AnimateEffect(resourceControl, "slotFXDrop_mc", true);
        }

        public static void AnimateOverSlotItemEffect(this Control resourceControl, bool show)
        {
            AnimateEffect(resourceControl, "slotFXOver_mc", show);
        }

        public static void AnimateTakeSlotItemEffect(this Control resourceControl)
        {
            AnimateEffect(resourceControl, "slotFXTake_mc", true);
        }

        /// <summary>
        /// Resets all three effects; each missing clip logs its own warning, so one call can log up
        /// to three warnings.
        /// </summary>
        public static void StopAnimateSlotItemEffects(this Control resourceControl)
        {
            AnimateEffect(resourceControl, "slotFXTake_mc", false);
            AnimateEffect(resourceControl, "slotFXOver_mc", false);
            AnimateEffect(resourceControl, "slotFXDrop_mc", false);
        }

        private static void AnimateEffect(Control resourceControl, string animationName, bool show)
        {
            MovieClip effectClip = resourceControl.GetChildByName(animationName) as MovieClip;
            if (effectClip == null)
            {
                CLI.Warning("Can't find animation {0}", animationName);
                return;
            }

            if (show)
                effectClip.GotoAndPlay(1);
            else
                effectClip.GotoAndStop(1);
        }
    }
}
