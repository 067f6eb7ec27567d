/*
 * Animates a mesh's UVs as a sine wave each frame. U shifts by a sine of time and the original V,
 * and V shifts by a sine of time and the original U.
 */
using UnityEngine;

public class UVSinDistortion : MonoBehaviour
{
    [SerializeField]
    public float AmolitudeU = 0.01f; // height
    [SerializeField]
    public float WaveSpeedU = 10.0f; // speed
    [SerializeField]
    public float FrequencyU = 10.0f; // Width of cycles

    [SerializeField]
    public float AmolitudeV = 0.01f; // height
    [SerializeField]
    public float WaveSpeedV = 10.0f; // speed
    [SerializeField]
    public float FrequencyV = 10.0f; // Width of cycles


    private Vector2[] uvsOrig;


    void Start ()
    {
        Mesh mesh = GetComponent<MeshFilter>().mesh;
        // Offsets are computed from these original UVs, so they never accumulate across frames.
        uvsOrig = mesh.uv;
	}

	void Update ()
    {
        Mesh mesh = GetComponent<MeshFilter>().mesh;
        Vector2[] uvs = mesh.uv;

        for (int i = 0; i < uvs.Length; i++)
        {
            // With an amplitude of 0.01, each coordinate moves at most 0.01 from its original
            // value.
            uvs[i] = new Vector2(uvsOrig[i].x + AmolitudeU*Mathf.Sin(Time.time*WaveSpeedU+uvsOrig[i].y*FrequencyU), uvsOrig[i].y + AmolitudeV * Mathf.Sin(Time.time * WaveSpeedV + uvsOrig[i].x * FrequencyV));
        }

        mesh.uv = uvs;
	}
}
