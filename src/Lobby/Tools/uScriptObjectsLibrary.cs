/*
 * Keeps a process-wide static map from string keys to GameObjects. Lookups of missing keys return
 * null or false instead of throwing. Remove ignores absent keys.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Lobby.Tools
{
	public static class uScriptObjectsLibrary
	{
		private static Dictionary<string, GameObject>_lib = new Dictionary<string, GameObject>();

		public static GameObject Get(string key)
		{
			if (_lib.ContainsKey(key))
				return _lib[key];
			
			return null;
		}

		public static bool TryGet(string key, out GameObject res)
		{
			if (_lib.ContainsKey(key))
			{
				res = _lib[key];
				return true;
			}
			res = null;
			return false;
		}

		public static void Remove(string key)
		{
			if (_lib.ContainsKey(key)) {
				_lib.Remove(key);
			}
		}
		
		public static void Add(string key, GameObject go)
		{
			// If the key is already present, the first object is kept and the new one is silently
			// dropped.
			if (!_lib.ContainsKey(key)) {
				_lib.Add(key, go);
			}
		}
	}
}
