/*
 * Makes a tab button replay its headerLightSmall_mc clip from frame 1 whenever it becomes checked;
 * if the clip is missing, a warning is logged and no handler is attached.
 */
using Flash;
using Flash.Controls;
using CydeRa;

namespace FlashView.Animations
{
    static class HeroManageAnimations
    {

        public static void AnimateTab(this ToggleTextButton button)
        {
            MovieClip animation = button.GetChildByName("headerLightSmall_mc") as MovieClip;
            if ( animation == null)
            {
                CLI.Warning("Can't find animation {0}", "headerLightSmall_mc");
                return;
            }
            button.CheckedChanged += (s, a)=>
            {
                if(button.Checked)
                    animation.GotoAndPlay(1);
            };


        }

    }
}
