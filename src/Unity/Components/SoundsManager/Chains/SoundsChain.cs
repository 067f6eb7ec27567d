using System.Collections.Generic;
using CydeRa;
using Unity.Components.SoundsManager.Core;
using UnityEngine;

namespace Unity.Components.SoundsManager.Chains
{
    /// <summary>
    /// Plays tracks one after another as music: the playlist picks each next track, which starts
    /// crossLength seconds before the last one ends plus pauseLength seconds, and the cross mode
    /// changes one into the other.
    /// </summary>
    public class SoundsChain : MonoBehaviour
    {
        private List<AudioClip> _clips;
        private IPlaylistModes _playlist;
        private ICrossMode _crossMode;
        private float _crossLength;
        private float _pauseLength;
        private bool _loop;
        private AudioSourceController _ended;
        private AudioSourceController _current;
        private float _nextStart;

        /// <summary>
        /// Starts the first track, fading it in over fadeInLength seconds. A chain with nothing
        /// to play ends at once.
        /// </summary>
        internal void Play(List<AudioClip> clips, IPlaylistModes playlist, ICrossMode crossMode, float crossLength, float pauseLength, bool loop, float fadeInLength)
        {
            _clips = clips;
            _playlist = playlist;
            _crossMode = crossMode;
            _crossLength = crossLength;
            _pauseLength = pauseLength;
            _loop = loop;
            PlayNext(fadeInLength);
        }

        /// <summary>
        /// Stops the chain and the tracks it plays.
        /// </summary>
        public void Destroy()
        {
            if (_ended != null)
            {
                _ended.Stop();
            }
            if (_current != null)
            {
                _current.Stop();
            }
            Destroy(gameObject);
        }

        private void Update()
        {
            if (Time.time >= _nextStart)
            {
                PlayNext(_crossLength);
            }
        }

        private void PlayNext(float changeDuration)
        {
            AudioClip clip = _playlist.GetNextTrack(_clips);
            if (clip == null && _loop)
            {
                _playlist.Reset();
                clip = _playlist.GetNextTrack(_clips);
            }
            AudioSourceController next = Sound.Play(clip, SourceType.Music, null);
            if (next == null)
            {
                // Nothing more to play: the last track ends by itself.
                Destroy(gameObject);
                return;
            }
            if (_current == null || _current.Source.clip != clip)
            {
                CLI.Debug("Sounds chain: playing '{0}'", clip.name);
            }
            _ended = _current;
            _crossMode.Change(_ended != null ? _ended.Source : null, next.Source, changeDuration);
            _current = next;
            _nextStart = Time.time + Mathf.Max(0f, clip.length - _crossLength) + _pauseLength;
        }
    }
}
