/*
 * Starts named child clips of a control: flash from frame 1, and sparks and glow_mc from frame 2.
 * PlaySelectFractionHeroBtnAnimation starts only glow_mc from frame 2. A missing clip raises a
 * CLI.Assert naming it.
 */
using Flash.Controls;
using ModelData;
using CydeRa;

namespace FlashView.Animations
{
    internal static class SelectFractionAnimations
    {
        public static void PlaySelectFractionBtnAnimation(this Control sourceControl)
        {
            Flash.MovieClip flashMc = sourceControl.GetChildByName("flash") as Flash.MovieClip;
            Flash.MovieClip sparksMc = sourceControl.GetChildByName("sparks") as Flash.MovieClip;
            Flash.MovieClip glowMc = sourceControl.GetChildByName("glow_mc") as Flash.MovieClip;

            // Unlike the hero variant, this method does not return after an assert; the null
            // checks below play only the clips that were found.
            if (sparksMc == null)
                CLI.Assert("Can't find animation {0} ", "sparks");

            if (flashMc == null)
                CLI.Assert("Can't find animation {0} ", "flash");

            if (glowMc == null)
                CLI.Assert("Can't find animation {0} ", "glow_mc");

            if (null != flashMc)
                flashMc.GotoAndPlay(1);
            if (null != sparksMc)
                sparksMc.GotoAndPlay(2);
            if (null != glowMc)
                glowMc.GotoAndPlay(2);
        }

        public static void PlaySelectFractionHeroBtnAnimation(this Control sourceControl)
        {
            const string anim = "glow_mc";
            Flash.MovieClip glowMc = sourceControl.GetChildByName(anim) as Flash.MovieClip;
            if (glowMc == null)
            {
                CLI.Assert("Can't find animation {0} ", anim);
                return;
            }
            glowMc.GotoAndPlay(2);
        }
    }
}
