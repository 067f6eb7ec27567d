/*
 * Starts and stops the buttonUpgradeCoolDown_mc child clip of a control. Both methods look the
 * clip up by name on each call; when it is missing or not a MovieClip they log a warning and
 * return.
 */
using Flash;
using Flash.Controls;
using Lobby.Tools;
using ModelData;
using CydeRa;
using ViewModel;

namespace FlashView.Animations
{
    internal static class ButtonDelayAnimation
    {
        const string Animation = "buttonUpgradeCoolDown_mc";

        public static void PlayDelayAnimation(this Control resourceControl)
        {
            var clip = resourceControl.GetChildByName(Animation) as MovieClip;
            if (clip == null)
            {
                CLI.Warning("Can't find animation {0}", Animation);
                return;
            }
            // Playback starts at frame 2, not 1, while stopping parks the clip on frame 1.
            clip.GotoAndPlay(2);
        }

        public static void StopDelayAnimation(this Control resourceControl)
        {
            var clip = resourceControl.GetChildByName(Animation) as MovieClip;
            if (clip == null)
            {
                CLI.Warning("Can't find animation {0}", Animation);
                return;
            }
            clip.GotoAndStop(1);
        }
    }
}
