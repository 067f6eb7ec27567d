/*
 * Collects every component of type T under the object, leaving out only the one GetComponent
 * returns on the object itself.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UScript.Utils
{
	public static class UScriptUtils
	{
		public static List<T> GetComponentInChildrenExcludingBase<T>( GameObject obj ) where T : Component
		{
			var result = new List<T>();

			var components = obj.GetComponentsInChildren<T>();
			foreach( var component in components )
			{
				if( obj.GetComponent<T>() != component )
				{
					result.Add( component );
				}
			}

			return result;
		}
	}
}
