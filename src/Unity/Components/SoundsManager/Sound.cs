using System;
using System.Collections.Generic;
using CydeRa;
using Unity.Components.SoundsManager.Chains;
using Unity.Components.SoundsManager.Core;
using Unity.Components.SoundsManager.Data;
using Unity.Components.SoundsManager.Tools;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Unity.Components.SoundsManager
{
	/// <summary>
	/// The client's sounds: each sound and chain plays on its own object under one kept "Sounds"
	/// object, with clips loaded from Resources and a volume per source type.
	/// </summary>
	public static class Sound
	{
		private static readonly SoundsConfig _config = new SoundsConfig();
		private static readonly List<AudioSourceController> _controllers = new List<AudioSourceController>();
		private static GameObject _root;
		private static float _musicVolume = 1f;
		private static float _uiVolume = 1f;
		private static float _voiceVolume = 1f;
		private static bool _isMuted;
		private static float _musicFadeFrom = 1f;
		private static float _musicFadeTo = 1f;
		private static float _musicFadeStart;
		private static float _musicFadeDuration;

		public static SoundsConfig Config
		{
			get { return _config; }
		}

		/// <summary>
		/// Volume of music, whether it fades with the music volume or not.
		/// </summary>
		public static float MusicVolume
		{
			get { return _musicVolume; }
			set
			{
				_musicVolume = value;
				UpdateVolumes();
			}
		}

		/// <summary>
		/// Volume of interface sounds and effects.
		/// </summary>
		public static float UIVolume
		{
			get { return _uiVolume; }
			set
			{
				_uiVolume = value;
				UpdateVolumes();
			}
		}

		public static float VoiceVolume
		{
			get { return _voiceVolume; }
			set
			{
				_voiceVolume = value;
				UpdateVolumes();
			}
		}

		internal static bool IsMuted
		{
			get { return _isMuted; }
		}

		public static void PlayUI(string name)
		{
			Play(LoadClip(name), SourceType.UI, null);
		}

		/// <summary>
		/// An interface sound heard from a point of the scene.
		/// </summary>
		public static void Play3DUISound(string name, Vector3 position)
		{
			AudioSource source = CreateSource(LoadClip(name));
			if (source == null)
			{
				return;
			}
			source.transform.position = position;
			source.panLevel = 1f;
			source.gameObject.AddComponent<AudioSourceController>().Play(SourceType.UI, ClipPlayMode.None, true, null);
		}

		/// <summary>
		/// Music played once, faded with the music volume; null when there is no such clip.
		/// </summary>
		public static IAudioSourceController PlayMusic(string name)
		{
			return Play(LoadClip(name), SourceType.Music, null);
		}

		/// <summary>
		/// Music played once that keeps its volume while the music volume fades.
		/// </summary>
		public static IAudioSourceController PlayMusicAvoidingFade(string name)
		{
			return Play(LoadClip(name), SourceType.MusicAvoidingFade, null);
		}

		/// <summary>
		/// A voice line; finished is called when it has played to its end (not when stopped).
		/// Null when there is no such clip.
		/// </summary>
		public static IAudioSourceController PlayVoice(string name, Action finished)
		{
			return Play(LoadClip(name), SourceType.Voice, finished);
		}

		/// <summary>
		/// Plays the tracks of a Resources folder one after another in shuffled order, without end.
		/// </summary>
		public static SoundsChain PlayChain(string folder, float crossLength, float pauseLength)
		{
			List<AudioClip> clips = new List<AudioClip>();
			foreach (Object clip in Resources.LoadAll(folder, typeof(AudioClip)))
			{
				clips.Add((AudioClip)clip);
			}
			return StartChain(clips, new ShuffledPlaylist(), crossLength, pauseLength, true, 0f);
		}

		/// <summary>
		/// Plays the named sounds in order, each next one starting crossLength seconds before the
		/// last ends plus pauseLength seconds; with loop it starts over after the last. The first
		/// fades in over fadeInLength seconds.
		/// </summary>
		public static SoundsChain PlayChain(List<string> names, float crossLength, float pauseLength, bool loop, float fadeInLength)
		{
			List<AudioClip> clips = new List<AudioClip>();
			foreach (string name in names)
			{
				AudioClip clip = LoadClip(name);
				if (clip != null)
				{
					clips.Add(clip);
				}
			}
			return StartChain(clips, new OrderedPlaylist(), crossLength, pauseLength, loop, fadeInLength);
		}

		/// <summary>
		/// Starts the audio sources the scene holds, looped from a random point, at the
		/// interface volume.
		/// </summary>
		public static void PlayAmbientMapSounds()
		{
			foreach (AudioSource source in Object.FindObjectsOfType(typeof(AudioSource)))
			{
				if (source.clip != null && source.GetComponent<AudioSourceController>() == null)
				{
					source.gameObject.AddComponent<AudioSourceController>().Play(SourceType.UI, ClipPlayMode.Loop | ClipPlayMode.FromRandomPoint, false, null);
				}
			}
		}

		/// <summary>
		/// Brings the music (not the music avoiding fade) from its present level down to the given
		/// share of its volume over duration seconds.
		/// </summary>
		public static void FadeOutMusicVolume(float duration, float volume)
		{
			FadeMusic(duration, volume);
		}

		/// <summary>
		/// Brings the music back to its full volume over duration seconds.
		/// </summary>
		public static void FadeInMusicVolume(float duration)
		{
			FadeMusic(duration, 1f);
		}

		public static void MuteAll()
		{
			_isMuted = true;
			UpdateVolumes();
		}

		public static void UnmuteAll()
		{
			_isMuted = false;
			UpdateVolumes();
		}

		/// <summary>
		/// The volume a source of the type plays at, the music's fade included.
		/// </summary>
		internal static float GetVolume(SourceType type)
		{
			switch (type)
			{
				case SourceType.Music:
					return _musicVolume * MusicFade();
				case SourceType.MusicAvoidingFade:
					return _musicVolume;
				case SourceType.UI:
					return _uiVolume;
				case SourceType.Voice:
					return _voiceVolume;
			}
			return 1f;
		}

		/// <summary>
		/// Plays the clip once on a new source; null when the clip is missing.
		/// </summary>
		internal static AudioSourceController Play(AudioClip clip, SourceType type, Action finished)
		{
			AudioSource source = CreateSource(clip);
			if (source == null)
			{
				return null;
			}
			AudioSourceController controller = source.gameObject.AddComponent<AudioSourceController>();
			controller.Play(type, ClipPlayMode.None, true, finished);
			return controller;
		}

		internal static void Register(AudioSourceController controller)
		{
			if (!_controllers.Contains(controller))
			{
				_controllers.Add(controller);
			}
		}

		internal static void Unregister(AudioSourceController controller)
		{
			_controllers.Remove(controller);
		}

		private static AudioClip LoadClip(string name)
		{
			AudioClip clip = Resources.Load(_config.SoundsFolder + "/" + name, typeof(AudioClip)) as AudioClip;
			if (clip == null)
			{
				CLI.Warning("Sound '{0}' not found.", name);
			}
			return clip;
		}

		private static AudioSource CreateSource(AudioClip clip)
		{
			if (clip == null)
			{
				return null;
			}
			GameObject holder = new GameObject(clip.name);
			holder.transform.parent = Root.transform;
			AudioSource source = holder.AddComponent<AudioSource>();
			source.playOnAwake = false;
			source.clip = clip;
			return source;
		}

		private static SoundsChain StartChain(List<AudioClip> clips, IPlaylistModes playlist, float crossLength, float pauseLength, bool loop, float fadeInLength)
		{
			GameObject holder = new GameObject("SoundsChain");
			holder.transform.parent = Root.transform;
			SoundsChain chain = holder.AddComponent<SoundsChain>();
			chain.Play(clips, playlist, new CrossFadeMode(), crossLength, pauseLength, loop, fadeInLength);
			return chain;
		}

		private static GameObject Root
		{
			get
			{
				if (_root == null)
				{
					_root = new GameObject("Sounds");
					Object.DontDestroyOnLoad(_root);
				}
				return _root;
			}
		}

		private static void FadeMusic(float duration, float volume)
		{
			_musicFadeFrom = MusicFade();
			_musicFadeTo = volume;
			_musicFadeStart = Time.time;
			_musicFadeDuration = duration;
			UpdateVolumes();
		}

		private static float MusicFade()
		{
			if (_musicFadeDuration <= 0f)
			{
				return _musicFadeTo;
			}
			return Mathf.Lerp(_musicFadeFrom, _musicFadeTo, (Time.time - _musicFadeStart) / _musicFadeDuration);
		}

		private static void UpdateVolumes()
		{
			foreach (AudioSourceController controller in _controllers.ToArray())
			{
				controller.UpdateVolume();
			}
		}
	}
}
