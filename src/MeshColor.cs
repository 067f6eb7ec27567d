/*
 * Tints the attached mesh per vertex at Start, from red to green by local y; Color.Lerp clamps, so
 * y at or below 0 stays red.
 */
using UnityEngine;

public class MeshColor : MonoBehaviour {
	// Use this for initialization
	void Start () {
		MeshFilter filter = GetComponent<MeshFilter>();
		Mesh mesh = filter.mesh;
    
		Vector3[] vertices = mesh.vertices;
		Color[]   colors   = new Color[vertices.Length];
    
		for (int i=0; i < vertices.Length; i++) {
			colors[i] = Color.Lerp(Color.red, Color.green, vertices[i].y);
		}
    
		mesh.colors = colors;
	}
}
