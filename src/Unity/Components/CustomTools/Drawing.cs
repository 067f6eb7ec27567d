/*
 * Outlines squares and rectangles on the horizontal plane through a centre point, keeping the
 * centre's y. One way draws them with GL immediate-mode lines using a shared material. The other
 * way uses Debug.DrawLine, which shows in the scene view. The static constructor builds the
 * material once and hides it from the hierarchy and from unloading.
 */
using UnityEngine;
namespace Unity.Components.CustomTools
{
	public static class Drawing
	{
		private static Material _lineMaterial;
		static Drawing()
		{
			// The shader blends by source alpha and turns off depth writes, depth testing and
			// culling, so lines draw over all geometry.
			_lineMaterial = new Material("Shader \"Lines/Colored Blended\" {" +
										 "SubShader { Pass { " +
										 "    Blend SrcAlpha OneMinusSrcAlpha " +
										 "    ZWrite Off ZTest Always Cull Off Fog { Mode Off } " +
										 "    BindChannels { " +
										 "     Bind \"vertex\", vertex Bind \"color\", color }} } }");
			_lineMaterial.hideFlags = HideFlags.HideAndDontSave;
			_lineMaterial.shader.hideFlags = HideFlags.HideAndDontSave;
		}

		public static void DrawSection(Vector3 c, float s,Color cl)
		{
			DrawSection(c, s, _lineMaterial,cl);
		}

		public static void DrawSection(Vector3 c, float s, Material mat,Color cl)
		{
			// Example: centre (0,0,0) and s=2 give corners (-1,0,1), (1,0,1), (-1,0,-1) and
			// (1,0,-1). The four lines join them into an outline without diagonals.
			Vector3 c0 = new Vector3(c.x - s/2, c.y, c.z + s/2);
			Vector3 c1 = new Vector3(c.x + s/2, c.y, c.z + s/2);
			Vector3 c2 = new Vector3(c.x - s/2, c.y, c.z - s/2);
			Vector3 c3 = new Vector3(c.x + s/2, c.y, c.z - s/2);
			DrawLine(c0, c1, mat, cl);
			DrawLine(c0, c2, mat, cl);
			DrawLine(c2, c3, mat, cl);
			DrawLine(c3, c1, mat, cl);
		}

		/// <summary>
		/// Uses the default line material
		/// </summary>
		private static void DrawLine(Vector3 start, Vector3 end,Color color)
		{
			DrawLine(start, end, _lineMaterial, color);
		}

		private static void DrawLine(Vector3 start, Vector3 end, Material material,Color color)
		{
			// The material's first pass must be bound before GL.Begin so the vertex colours and
			// blending take effect.
			material.SetPass(0);
			GL.Begin(GL.LINES);
			GL.Color(color);
			GL.Vertex(start);
			GL.Vertex(end);
			GL.End();
		}

		public static void DrawGizmoSection(Vector3 c, float s,Color cl)
		{
			Vector3 c0 = new Vector3(c.x - s/2, c.y, c.z + s/2);
			Vector3 c1 = new Vector3(c.x + s/2, c.y, c.z + s/2);
			Vector3 c2 = new Vector3(c.x - s/2,  c.y, c.z- s/2);
			Vector3 c3 = new Vector3(c.x + s/2,  c.y, c.z- s/2);
			
			Debug.DrawLine(c0,c1,cl);
			Debug.DrawLine(c0,c2,cl);
			Debug.DrawLine(c2,c3,cl);
			Debug.DrawLine(c3,c1,cl);
		}
		
		public static void DrawRect(Vector3 c, float sx,float sy, Color cl)
		{
			// sx spans the x axis and sy the z axis.
			Vector3 c0 = new Vector3(c.x - sx/2, c.y, c.z + sy/2);
			Vector3 c1 = new Vector3(c.x + sx/2, c.y, c.z + sy/2);
			Vector3 c2 = new Vector3(c.x - sx/2,  c.y, c.z- sy/2);
			Vector3 c3 = new Vector3(c.x + sx/2,  c.y, c.z- sy/2);
			
			Debug.DrawLine(c0,c1,cl);
			Debug.DrawLine(c0,c2,cl);
			Debug.DrawLine(c2,c3,cl);
			Debug.DrawLine(c3,c1,cl);
		}

		public static void DrawPoint(Vector3 c,Color cl)
		{
			// Marks the point with a line five units straight up.
			Debug.DrawLine(c, c+new Vector3(0,5,0), cl);
		}
	}
}
