/*
 * Extension methods that show a named child clip and restart it, or stop it and hide it. The
 * lookup happens on every call, and a child that is missing or not a MovieClip is skipped
 * silently, with no warning.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Animations
{
    internal static class CyclicAnimation
    {
        private const string ANIMATION_NAME = "glow_mc";

        public static void StartCyclicAnimation( this Control buttonControl )
        {
            DisplayObject animation = buttonControl.GetChildByName( ANIMATION_NAME );

            if (animation is MovieClip)
            {
                animation.Visible = true;
                (animation as MovieClip).GotoAndPlay(1);
            }
        }

        public static void EndCyclicAnimation(this Control buttonControl)
        {
            DisplayObject animation = buttonControl.GetChildByName(ANIMATION_NAME);

            if (animation is MovieClip)
            {
                (animation as MovieClip).Stop();
                // The clip is stopped first and then hidden, so it stays invisible on whatever
                // frame it halted.
                animation.Visible = false;
            }
        }

        /// <summary>
        /// Same steps as StartCyclicAnimation, but for any child name the caller passes.
        /// </summary>
        public static void AnimateOneCycle(this Control control, string movieClipName)
        {
            DisplayObject animation = control.GetChildByName(movieClipName);

            if (animation is MovieClip)
            {
                animation.Visible = true;
                (animation as MovieClip).GotoAndPlay(1);
            }
        }
    }
}
