using System;
using Unity.Components.SoundsManager.Tools;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Unity.Components.SoundsManager.Core
{
    /// <summary>
    /// Plays one clip on the audio source of its object: keeps the source's volume at its type's
    /// volume times its own fade, and calls back when the clip has played to its end.
    /// </summary>
    public class AudioSourceController : MonoBehaviour, IAudioSourceController
    {
        private AudioSource _source;
        private SourceType _type;
        private Action _finished;
        private bool _ownsObject;
        private bool _stopped;
        private float _baseVolume = 1f;
        private float _fadeFrom = 1f;
        private float _fadeTo = 1f;
        private float _fadeStart;
        private float _fadeDuration;

        internal AudioSource Source
        {
            get { return _source; }
        }

        /// <summary>
        /// Starts the source's clip. A source made for the sound goes with its object when the
        /// sound ends; a source of the scene only stops.
        /// </summary>
        internal void Play(SourceType type, ClipPlayMode mode, bool ownsObject, Action finished)
        {
            _source = GetComponent<AudioSource>();
            _type = type;
            _ownsObject = ownsObject;
            _finished = finished;
            _baseVolume = _source.volume;
            _source.loop = (mode & ClipPlayMode.Loop) != 0;
            Sound.Register(this);
            UpdateVolume();
            _source.Play();
            if ((mode & ClipPlayMode.FromRandomPoint) != 0)
            {
                _source.time = UnityEngine.Random.Range(0f, _source.clip.length);
            }
        }

        public void Stop()
        {
            if (_stopped)
            {
                return;
            }
            _stopped = true;
            _source.Stop();
            Sound.Unregister(this);
            Object.Destroy(_ownsObject ? (Object)gameObject : this);
        }

        public void FadeOut(float duration)
        {
            Fade(FadeType.Out, duration);
        }

        /// <summary>
        /// In rises from silence to full volume, Out falls from the present volume to silence and
        /// stops the sound; a duration of 0 does it at once.
        /// </summary>
        internal void Fade(FadeType type, float duration)
        {
            if (_stopped)
            {
                return;
            }
            _fadeFrom = type == FadeType.In ? 0f : CurrentFade();
            _fadeTo = type == FadeType.In ? 1f : 0f;
            _fadeStart = Time.time;
            _fadeDuration = duration;
            UpdateVolume();
            if (type == FadeType.Out && duration <= 0f)
            {
                Stop();
            }
        }

        internal void UpdateVolume()
        {
            _source.volume = _baseVolume * CurrentFade() * Sound.GetVolume(_type);
            _source.mute = Sound.IsMuted;
        }

        private float CurrentFade()
        {
            if (_fadeDuration <= 0f)
            {
                return _fadeTo;
            }
            return Mathf.Lerp(_fadeFrom, _fadeTo, (Time.time - _fadeStart) / _fadeDuration);
        }

        private void Update()
        {
            if (_stopped)
            {
                return;
            }
            if (!_source.isPlaying)
            {
                // The clip has played to its end.
                Stop();
                if (_finished != null)
                {
                    _finished();
                }
                return;
            }
            UpdateVolume();
            if (_fadeTo <= 0f && Time.time >= _fadeStart + _fadeDuration)
            {
                Stop();
            }
        }

        private void OnDestroy()
        {
            Sound.Unregister(this);
        }
    }
}
