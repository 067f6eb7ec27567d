using System.Collections.Generic;
using UnityEngine;

namespace Unity.Components.SoundsManager.Chains
{
    /// <summary>
    /// Gives the clips in their order, then nothing until reset.
    /// </summary>
    public class OrderedPlaylist : IPlaylistModes
    {
        private int _next;

        public AudioClip GetNextTrack(List<AudioClip> clips)
        {
            if (_next >= clips.Count)
            {
                return null;
            }
            return clips[_next++];
        }

        public void Reset()
        {
            _next = 0;
        }
    }
}
