// Stand-in of Standard Assets: the BloomAndFlares image effect (nothing is drawn).
using UnityEngine;

/// <summary>
/// Bloom image effect on a camera. Only the values the tutorial graphs read and write are kept.
/// </summary>
public class BloomAndFlares : MonoBehaviour
{
	public float bloomIntensity = 1f;
	public float bloomThreshhold = 0.4f;
}
