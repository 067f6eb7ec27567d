/*
 * Provides the control shown under the cursor while dragging, plus an icon type whose coordinate
 * conversions return the point unchanged.
 */
using Flash;
using Flash.Controls;
using UnityEngine;

namespace FlashView.DragNDrop
{
	internal class FakeDragIcon : IDragIcon
	{
		public string Image { get; set; }

		public float X { get; set; }

		public float Y { get; set; }

		public float Width { get; set; }

		public float Height { get; set; }

		/// <summary>
		/// Unity's implicit Vector3-to-Vector2 conversion drops z, so both conversions keep x and y
		/// as given.
		/// </summary>
		public Vector2 GlobalToLocal(Vector3 point)
		{
			return point;
		}

		public Vector2 LocalToGlobal(Vector3 point)
		{
			return point;
		}
	}

	internal class FlashDragObject : Control
	{
		[Bind("talentManageSetIcon_img")]
		private readonly ImageBox _icon = new ImageBox();

		[Bind("talentManageGlow_mc")]
		private readonly Control _glow = new Control();

		protected override void Init()
		{
			base.Init();
			// Starts hidden and ignores mouse input on itself and its children, so the drag visual
			// does not take pointer events meant for the targets under it.
			base.Visible = false;
			base.MouseEnabled = false;
			base.MouseChildren = false;
			_icon.X = 0f;
			_icon.Y = 0f;
			_glow.X = 0f;
			_glow.Y = 0f;
		}

		public string Icon
		{
			get
			{
				return _icon.Image;
			}
			set
			{
				_icon.Image = value;
			}
		}

		public void SetSize(float width, float height)
		{
			// A non-positive size leaves that dimension as it was: SetSize(64, 0) resizes the
			// width only.
			if (width > 0f)
			{
				base.Width = width;
				_icon.Width = width;
				_glow.Width = width;
			}
			if (height > 0f)
			{
				base.Height = height;
				_icon.Height = height;
				_glow.Height = height;
			}
		}
	}
}
