using Unity.Components.SoundsManager.Core;
using UnityEngine;

namespace Unity.Components.SoundsManager.Chains
{
    /// <summary>
    /// The ended track fades out while the started one fades in, over the same time.
    /// </summary>
    public class CrossFadeMode : ICrossMode
    {
        /// <summary>
        /// ended is null when nothing plays before the started track.
        /// </summary>
        public void Change(AudioSource ended, AudioSource started, float changeDuration)
        {
            if (ended != null)
            {
                ended.GetComponent<AudioSourceController>().Fade(FadeType.Out, changeDuration);
            }
            started.GetComponent<AudioSourceController>().Fade(FadeType.In, changeDuration);
        }
    }
}
