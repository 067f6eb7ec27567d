/*
 * Restarts a resource control's fx child clip from frame 1; when that child is missing or not a
 * MovieClip, it logs a warning with the control's name and does nothing.
 */
using Flash;
using Flash.Controls;
using CydeRa;

namespace FlashView.Animations
{
    /// <summary>
    /// Анимация при замене величины ресурса 
    /// </summary>
    public static class ResourceAnimation
    {
        public static void AnimateChangeValue(this Control resourceControl)
        {
            MovieClip animation = resourceControl.GetChildByName("fx") as MovieClip;
            if (animation == null)
            {
                CLI.Warning("Can't find animation {0} for {1}", "fx", resourceControl.Name);
                return;
            }
            animation.GotoAndPlay(1);
        }
    }

}
