/*
 * Hands out clips at random without repeats. _played persists across calls until Reset clears it,
 * and GetNextTrack only picks from clips not yet in it.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Unity.Components.SoundsManager.Chains
{
    /// <summary>
    /// Gives each clip once in random order, then nothing until reset.
    /// </summary>
    public class ShuffledPlaylist : IPlaylistModes
    {
        private readonly List<AudioClip> _played = new List<AudioClip>();

        public AudioClip GetNextTrack(List<AudioClip> clips)
        {
            // This list is rebuilt on every call, so clips added to the input later are still
            // offered. For clips [A, B, C] with A played, left is [B, C].
            List<AudioClip> left = new List<AudioClip>();
            foreach (AudioClip clip in clips)
            {
                if (!_played.Contains(clip))
                {
                    left.Add(clip);
                }
            }
            // The result is null when every clip has been played or the input list is empty.
            if (left.Count == 0)
            {
                return null;
            }
            AudioClip next = left[Random.Range(0, left.Count)];
            _played.Add(next);
            return next;
        }

        public void Reset()
        {
            _played.Clear();
        }
    }
}
