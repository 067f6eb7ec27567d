/*
 * Contract to change from the ended AudioSource to the started one over changeDuration.
 */
using UnityEngine;

namespace Unity.Components.SoundsManager.Chains
{
    public interface ICrossMode
    {
        void Change(AudioSource ended, AudioSource started, float changeDuration);
    }
}
