/*
 * Holds the tween last started through it, so a caller can stop it, optionally jumping it to its
 * end value.
 */
using Flash.Tweens;
using Flash;

namespace FlashView.Animations
{
    public class AnimationContext : IAnimationContext
    {
        Tween<DisplayObject> IAnimationContext.Tween { get; set; }

        public void StopAnimation(bool moveToEnd)
        {
            var tween = ((IAnimationContext)this).Tween;
            if (tween != null && tween.IsStarted)
                tween.Stop(moveToEnd);
        }
    }
}
