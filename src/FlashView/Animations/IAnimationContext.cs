/*
 * Contract that exposes a readable and writable Tween over a Flash DisplayObject.
 */
using Flash.Tweens;

namespace FlashView.Animations
{
    internal interface IAnimationContext
    {
        Tween<Flash.DisplayObject> Tween { get; set; }
    }
}
