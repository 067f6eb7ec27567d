/*
 * Destroys its GameObject timeOut seconds after Awake. When detachChildren is set, the children
 * are unparented first and survive.
 */
using UnityEngine;

public class TimedObjectDestructor : MonoBehaviour
{
		public float timeOut = 1.0f;
		
		public bool detachChildren = false;

		void Awake()
		{
			base.Invoke("DestroyNow", timeOut);
		}

		void DestroyNow()
		{
			if (detachChildren)
			{
				transform.DetachChildren();
			}
			
			DestroyObject(gameObject);
		}
}
