using UnityEngine;

namespace Flash.Controls
{
	/// <summary>
	/// A movie clip the interface code drives. A disabled control takes no mouse button events of
	/// its own (its parents still get them); a positive MouseBounds is its area for the pointer.
	/// </summary>
	public class Control : MovieClip
	{
		private bool _enabled = true;

		public virtual bool Enabled
		{
			get { return _enabled; }
			set { _enabled = value; }
		}

		/// <summary>
		/// The area that takes the pointer, in the control's own space; zero for its display size.
		/// </summary>
		public Rect MouseBounds { get; set; }

		internal override bool TakesMouseButtons
		{
			get { return Enabled; }
		}

		internal override Rect HitRect()
		{
			Rect bounds = MouseBounds;
			if (bounds.width > 0f && bounds.height > 0f)
			{
				return bounds;
			}
			return base.HitRect();
		}

		internal override void CopyStateFrom(DisplayObject source)
		{
			base.CopyStateFrom(source);
			Control control = source as Control;
			if (control != null)
			{
				_enabled = control._enabled;
				MouseBounds = control.MouseBounds;
			}
		}
	}
}
