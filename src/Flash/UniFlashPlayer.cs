using System;
using System.Collections;
using System.Collections.Generic;
using Flash.Tweens;
using Flash.Utils;
using UnityEngine;

namespace Flash
{
	/// <summary>
	/// The Flash player: a behaviour on its own object that shows the movies on its stage. Each
	/// frame it hands the mouse and keys to the display list, moves the timelines and tweens on,
	/// and renders: PreRender, the bounds measured again, then Render, on what is visible.
	/// </summary>
	public class UniFlashPlayer : MonoBehaviour
	{
		/// <summary>
		/// What the player draws its debug shapes with.
		/// </summary>
		public static class FlashDebug
		{
			private static Material _drawMaterial;

			public static Material DrawMaterial
			{
				get
				{
					if (_drawMaterial == null)
					{
						_drawMaterial = new Material(Shader.Find("Flash/Debug"));
					}
					return _drawMaterial;
				}
			}
		}

		private static UniFlashPlayer _mainFlashPlayer;
		private static Stage _mainStage;
		private static List<ITween> _tweens = new List<ITween>();
		private static bool _isDeviceActive = true;
		private int _screenWidth;
		private int _screenHeight;

		/// <summary>
		/// Raised when the screen's size changes.
		/// </summary>
		public static event EventHandler<ResolutionEventArgs> ResolutionChanged;

		public static UniFlashPlayer MainFlashPlayer
		{
			get { return _mainFlashPlayer; }
		}

		/// <summary>
		/// The stage of the player object; none once that object is gone.
		/// </summary>
		public static Stage MainStage
		{
			get { return _mainFlashPlayer != null ? _mainStage : null; }
		}

		/// <summary>
		/// Asks that the scene behind the interface stop being drawn; kept as set.
		/// </summary>
		public static bool FreezeScene { get; set; }

		/// <summary>
		/// True while the program's window has the focus.
		/// </summary>
		public static bool IsDeviceActive
		{
			get { return _isDeviceActive; }
		}

		/// <summary>
		/// True while the pointer is over the interface, so the scene leaves the wheel to it.
		/// </summary>
		public static bool IsWindowOpened
		{
			get { return FlashInput.IsCursorOverControl; }
		}

		/// <summary>
		/// Makes the player and its stage, once; later calls find them in place.
		/// </summary>
		public static void Init()
		{
			if (_mainFlashPlayer != null)
			{
				return;
			}
			// The console's flash render commands switch the camera of the object named __FLASH.
			GameObject holder = new GameObject("__FLASH");
			holder.AddComponent<Camera>();
			DontDestroyOnLoad(holder);
			_mainStage = new Stage();
			_tweens = new List<ITween>();
			FlashInput.Reset();
			_mainFlashPlayer = holder.AddComponent<UniFlashPlayer>();
		}

		/// <summary>
		/// Builds the movie of the given path from its class and shows it on top of the stage.
		/// </summary>
		public static T PushSwf<T>(string path) where T : DisplayObject
		{
			Init();
			return MovieBuilder.Build<T>(path.Substring(path.LastIndexOf('/') + 1), _mainStage);
		}

		/// <summary>
		/// Takes a movie off the stage and destroys it.
		/// </summary>
		public static void UnloadSwf(DisplayObject movie)
		{
			if (_mainStage == null || movie.Parent != _mainStage)
			{
				Debug.LogWarning("UnloadSwf: the movie is not on the stage");
				return;
			}
			movie.Destroy();
		}

		/// <summary>
		/// Where a point of the scene shows on the screen, in stage coordinates (y downwards).
		/// </summary>
		public static Vector2 WorldToGUISpace(Vector3 position)
		{
			Vector3 screen = Camera.main.WorldToScreenPoint(position);
			return new Vector2(screen.x, Screen.height - screen.y);
		}

		/// <summary>
		/// Streams a movie for the loader. No movie files exist, so each movie is a blank one of
		/// no length, ready in the next frame.
		/// </summary>
		public IEnumerator LoadMovieFromUrl(MovieLoader loader)
		{
			yield return null;
			loader.OnReadyStream(new MovieTexture());
			loader.Finish(null);
		}

		internal static void AddTween(ITween tween)
		{
			_tweens.Add(tween);
		}

		internal static void RemoveTween(ITween tween)
		{
			_tweens.Remove(tween);
		}

		private void Awake()
		{
			_screenWidth = Screen.width;
			_screenHeight = Screen.height;
		}

		private void Update()
		{
			if (_mainFlashPlayer != this)
			{
				return;
			}
			if (Screen.width != _screenWidth || Screen.height != _screenHeight)
			{
				_screenWidth = Screen.width;
				_screenHeight = Screen.height;
				if (ResolutionChanged != null)
				{
					ResolutionChanged(this, new ResolutionEventArgs(_screenWidth, _screenHeight));
				}
			}
			FlashInput.ProcessFrame(_mainStage);
			AdvanceTimelines(_mainStage);
			foreach (ITween tween in _tweens.ToArray())
			{
				if (!tween.Advance(Time.deltaTime))
				{
					_tweens.Remove(tween);
				}
			}
			RenderObject(_mainStage);
		}

		private void OnApplicationFocus(bool focus)
		{
			_isDeviceActive = focus;
		}

		private static void AdvanceTimelines(DisplayObject target)
		{
			MovieClip clip = target as MovieClip;
			if (clip != null)
			{
				clip.AdvanceFrame();
			}
			DisplayObjectContainer container = target as DisplayObjectContainer;
			if (container == null)
			{
				return;
			}
			foreach (DisplayInstance instance in new List<DisplayInstance>(container.Children))
			{
				AdvanceTimelines(instance.DisplayObject);
			}
		}

		private static void RenderObject(DisplayObject target)
		{
			if (!target.Visible)
			{
				return;
			}
			target.PreRender();
			DisplayObjectContainer container = target as DisplayObjectContainer;
			if (container != null)
			{
				foreach (DisplayInstance instance in new List<DisplayInstance>(container.Children))
				{
					RenderObject(instance.DisplayObject);
				}
			}
			target.RefreshBounds();
			target.RaiseRender();
		}
	}
}
