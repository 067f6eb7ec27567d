using System;
using System.IO;
using UnityEngine;

namespace Flash
{
	/// <summary>
	/// The fonts' data the text fields are laid out with. No fonts come with the movies here, so
	/// the storage is empty.
	/// </summary>
	public static class FontStorage
	{
		/// <summary>
		/// Raised when the fonts' data is dropped and made again, so text laid out with it is redone.
		/// </summary>
		public static event Action FontsDataWasReseted;

		/// <summary>
		/// Writes the storage to the file at that path under the persistent data folder.
		/// </summary>
		public static void CacheFontStorage(string path)
		{
			string file = Path.Combine(Application.persistentDataPath, path);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllBytes(file, new byte[0]);
		}
	}
}
