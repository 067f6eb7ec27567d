/*
 * Holds per-object field-of-view and offset values, set in the inspector.
 */
using UnityEngine;

public class MarkerParameters:MonoBehaviour
{
	public float FOV = 25;
	public Vector3 Offset = Vector3.zero;
}
