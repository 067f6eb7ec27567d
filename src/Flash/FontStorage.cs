using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Flash
{
	/// <summary>
	/// The fonts' data the text fields are laid out with: the size of each character the engine
	/// measured, by font, size and style.
	/// </summary>
	public static class FontStorage
	{
		private static readonly Dictionary<string, Dictionary<char, Vector2>> _fonts = new Dictionary<string, Dictionary<char, Vector2>>();

		/// <summary>
		/// Raised when the fonts' data is dropped and made again, so text laid out with it is redone.
		/// </summary>
		public static event Action FontsDataWasReseted;

		/// <summary>
		/// The size of the character in that font, measured by the engine on first use and kept.
		/// </summary>
		public static Vector2 GetCharSize(Font font, int fontSize, FontStyle fontStyle, char c)
		{
			string key = string.Format("{0} {1} {2}", font != null ? font.name : "default", fontSize, fontStyle);
			Dictionary<char, Vector2> chars;
			if (!_fonts.TryGetValue(key, out chars))
			{
				chars = new Dictionary<char, Vector2>();
				_fonts.Add(key, chars);
			}
			Vector2 size;
			if (!chars.TryGetValue(c, out size))
			{
				GUIStyle style = new GUIStyle();
				style.font = font;
				style.fontSize = fontSize;
				style.fontStyle = fontStyle;
				size = style.CalcSize(new GUIContent(c.ToString()));
				chars.Add(c, size);
			}
			return size;
		}

		/// <summary>
		/// Writes the storage to the file at that path under the persistent data folder: the number
		/// of fonts, then for each its name, size and style, the number of its characters and each
		/// character with its width and height.
		/// </summary>
		public static void CacheFontStorage(string path)
		{
			string file = Path.Combine(Application.persistentDataPath, path);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			using (BinaryWriter writer = new BinaryWriter(File.Create(file)))
			{
				writer.Write(_fonts.Count);
				foreach (KeyValuePair<string, Dictionary<char, Vector2>> font in _fonts)
				{
					writer.Write(font.Key);
					writer.Write(font.Value.Count);
					foreach (KeyValuePair<char, Vector2> c in font.Value)
					{
						writer.Write(c.Key);
						writer.Write(c.Value.x);
						writer.Write(c.Value.y);
					}
				}
			}
		}
	}
}
