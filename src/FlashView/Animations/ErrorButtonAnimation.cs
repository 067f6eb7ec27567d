/*
 * Restarts the errorAlert_mc and errorAlertBack_mc child clips of a button from frame 1; either
 * clip that is missing or not a MovieClip is skipped without a warning.
 */
using Flash;
using Flash.Controls;
using ModelData;


namespace FlashView.Animations
{
    static class ErrorButtonAnimation
    {

        public static void StartButtonErrorAnimations( this Control buttonControl)
        {
            MovieClip Mc = buttonControl.GetChildByName("errorAlert_mc") as MovieClip;
            if(null != Mc)
                Mc.GotoAndPlay(1);

            Mc = buttonControl.GetChildByName("errorAlertBack_mc") as MovieClip;
            if (null != Mc)
                Mc.GotoAndPlay(1);

        }
    }
}
