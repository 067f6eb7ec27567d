/*
 * Static helpers that create runtime GameObjects. CreateControl builds a GUITexture object with a
 * UIControl and gives it the next ID from a counter shared by all calls. CreateStandartGUIDrawer
 * hosts a drawing callback, and CreateText builds a centered GUIText using a font loaded from
 * Resources.
 */
using UnityEngine;

namespace Unity.Components.DefaultUIWrappers
{
	public static class UIWrappersFactory
	{
		/// <summary>
		/// Shared by every CreateControl call and never reset, so IDs run 0, 1, 2 and so on for the
		/// session.
		/// </summary>
		private static int _idCounter = 0;

		public static UIControl CreateControl(Texture2D texture, Rect size, Vector3 position)
		{
			GameObject go = new GameObject();
			go.name = "UIControl";
			GUITexture t = go.AddComponent<GUITexture>();
			t.texture = texture;
			t.pixelInset = size;
			go.transform.position = position;
			// With zero x/y scale, the GUITexture's on-screen size comes only from pixelInset, in
			// pixels.
			go.transform.localScale = new Vector3(0, 0, 1);

			UIControl control = go.AddComponent<UIControl>();

			control.SetID(_idCounter);
			_idCounter ++;
			return control;
		}

		public static UIControl CreateControl(Texture2D texture, string tooltip, Rect size, Vector3 position)
		{
			// Delegates to the other overload, so ID assignment is the same.
			var control = CreateControl(texture, size, position);
			control.Tooltip = tooltip;
			return control;
		}

		public static StandartGUIDrawer CreateStandartGUIDrawer(System.Action drawingFunction)
		{
			GameObject drawer = new GameObject();
			drawer.name = "_runtime_StandartGUIDrawer";
			var scr = drawer.AddComponent<StandartGUIDrawer>();
			scr.Initialize(drawingFunction);

			return scr;
		}

		public static GUIText CreateText(string ContentType, Vector3 position, int fontSize)
		{
			// The object is named after ContentType with "_text" appended.
			GameObject text = new GameObject(ContentType + "_text");
			GUIText tscr = text.AddComponent<GUIText>();
			tscr.font = Resources.Load("Fonts/DejaVu LGC Sans") as Font;
			tscr.alignment = TextAlignment.Center;
			tscr.anchor = TextAnchor.MiddleCenter;
			tscr.fontSize = fontSize;
			tscr.transform.position = position;

			return tscr;
		}
	}
}
