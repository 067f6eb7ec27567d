using UnityEngine;

namespace Flash.Render
{
	/// <summary>
	/// A material of the Flash shaders: six pins choose the shader pass. Nothing is drawn, so the
	/// pins only keep their values.
	/// </summary>
	public abstract class FlashMaterial : Material
	{
		protected FlashMaterial(Shader shader)
			: base(shader)
		{
		}

		public abstract BlendModePin Pin_BlendMode { get; set; }

		public abstract BooleanPin Pin_EnableWrap { get; set; }

		public abstract FillTypePin Pin_FillType { get; set; }

		public abstract BooleanPin Pin_HasColorMatrix { get; set; }

		public abstract BooleanPin Pin_HasScaleGrid { get; set; }

		public abstract BooleanPin Pin_IsMask { get; set; }

		/// <summary>
		/// The shader pass the pins select.
		/// </summary>
		protected abstract int GetCurrentPass();
	}
}
