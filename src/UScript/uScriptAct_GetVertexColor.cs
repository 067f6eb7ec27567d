using System.Collections.Generic;
using UnityEngine;

[NodePath("Castle/Mesh")]
[FriendlyName("Get Vertex Color", "Fades the mesh vertex nearest to a point toward a colour.")]
public class uScriptAct_GetVertexColor : uScriptLogic
{
	/// <summary>
	/// One vertex on its way to a colour.
	/// </summary>
	private class Fade
	{
		public Mesh Mesh;
		public int Vertex;
		public Color Color;
		public float Speed;
	}

	private List<Fade> _fades = new List<Fade>();

	public bool Out
	{
		get { return true; }
	}

	/// <summary>
	/// Picks the vertex of Target's mesh nearest to MeshPosition (world space) and starts fading it
	/// toward InputColor by ColorSpeed per second; Update does the fading. CurrentPosition is that
	/// vertex in world space, or MeshPosition when Target has no mesh.
	/// </summary>
	public void In([FriendlyName("Target")] GameObject Target, [FriendlyName("Mesh Position")] Vector3 MeshPosition, [FriendlyName("Color Speed")] float ColorSpeed, [FriendlyName("Color")] Color InputColor, [FriendlyName("Current Position")] out Vector3 CurrentPosition)
	{
		CurrentPosition = MeshPosition;
		MeshFilter filter = Target != null ? Target.GetComponent<MeshFilter>() : null;
		if (filter == null)
		{
			return;
		}
		Mesh mesh = filter.mesh;
		Vector3[] vertices = mesh.vertices;
		if (vertices == null || vertices.Length == 0)
		{
			return;
		}
		Vector3 local = Target.transform.InverseTransformPoint(MeshPosition);
		int nearest = 0;
		for (int i = 1; i < vertices.Length; i++)
		{
			if ((vertices[i] - local).sqrMagnitude < (vertices[nearest] - local).sqrMagnitude)
			{
				nearest = i;
			}
		}
		CurrentPosition = Target.transform.TransformPoint(vertices[nearest]);

		Fade fade = new Fade();
		fade.Mesh = mesh;
		fade.Vertex = nearest;
		fade.Color = InputColor;
		fade.Speed = ColorSpeed;
		_fades.Add(fade);
	}

	/// <summary>
	/// Moves each started vertex one frame's step toward its colour and drops it once there. A
	/// mesh without colours starts from white.
	/// </summary>
	public void Update()
	{
		for (int i = _fades.Count - 1; i >= 0; i--)
		{
			Fade fade = _fades[i];
			if (fade.Mesh == null)
			{
				_fades.RemoveAt(i);
				continue;
			}
			Color[] colors = fade.Mesh.colors;
			int count = fade.Mesh.vertices.Length;
			if (colors == null || colors.Length != count)
			{
				colors = new Color[count];
				for (int c = 0; c < count; c++)
				{
					colors[c] = Color.white;
				}
			}
			float step = fade.Speed * Time.deltaTime;
			Color color = colors[fade.Vertex];
			color.r = Mathf.MoveTowards(color.r, fade.Color.r, step);
			color.g = Mathf.MoveTowards(color.g, fade.Color.g, step);
			color.b = Mathf.MoveTowards(color.b, fade.Color.b, step);
			color.a = Mathf.MoveTowards(color.a, fade.Color.a, step);
			colors[fade.Vertex] = color;
			fade.Mesh.colors = colors;
			if (color == fade.Color)
			{
				_fades.RemoveAt(i);
			}
		}
	}
}
