using UnityEngine;

namespace Flash.Controls
{
	/// <summary>
	/// The picture a drag starts from: its image, place and size, and its coordinate space.
	/// </summary>
	public interface IDragIcon
	{
		string Image { get; set; }

		float X { get; set; }

		float Y { get; set; }

		float Width { get; set; }

		float Height { get; set; }

		Vector2 GlobalToLocal(Vector3 point);

		Vector2 LocalToGlobal(Vector3 point);
	}
}
