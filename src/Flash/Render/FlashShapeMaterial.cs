/*
 * Shape material for the "Flash/ShapeShaderNew" shader that keeps six pin settings and turns their
 * combination into a shader pass index. The pins default to normal blending, wrapping enabled and
 * a solid fill, with no color matrix, no scale grid and no mask. GetCurrentPass combines the pins
 * in mixed radix, one stride per pin.
 */
using Unity.Components.DefaultUIWrappers;
using UnityEngine;

namespace Flash.Render
{
	public class FlashShapeMaterial : FlashMaterial
	{
		private BlendModePin _BlendMode;
		private BooleanPin _EnableWrap;
		private FillTypePin _FillType;
		private BooleanPin _HasColorMatrix;
		private BooleanPin _HasScaleGrid;
		private BooleanPin _IsMask;

        public FlashShapeMaterial() : base(Shader.Find("Flash/ShapeShaderNew"))
		{
			_BlendMode = BlendModePin.Normal;
			_EnableWrap = BooleanPin.Present;
			_FillType = FillTypePin.Solid;
			_HasColorMatrix = BooleanPin.None;
			_HasScaleGrid = BooleanPin.None;
			_IsMask = BooleanPin.None;
		}

		public override BlendModePin Pin_BlendMode
		{
			get
			{
				return _BlendMode;
			}
			set
			{
				_BlendMode = value;
			}
		}

		public override BooleanPin Pin_EnableWrap
		{
			get
			{
				return _EnableWrap;
			}
			set
			{
				_EnableWrap = value;
			}
		}

		public override FillTypePin Pin_FillType
		{
			get
			{
				return _FillType;
			}
			set
			{
				_FillType = value;
			}
		}

		public override BooleanPin Pin_HasColorMatrix
		{
			get
			{
				return _HasColorMatrix;
			}
			set
			{
				_HasColorMatrix = value;
			}
		}

		public override BooleanPin Pin_HasScaleGrid
		{
			get
			{
				return _HasScaleGrid;
			}
			set
			{
				_HasScaleGrid = value;
			}
		}

		public override BooleanPin Pin_IsMask
		{
			get
			{
				return _IsMask;
			}
			set
			{
				_IsMask = value;
			}
		}

		protected override int GetCurrentPass()
		{
			// Strides 1, 3, 6, 18, 36 and 72 keep indices distinct only while blend mode stays
			// below 3, wrap below 2, fill type below 3, and color matrix and scale grid below 2.
			// For example, blend 1, wrap 1 and fill 2 with the rest 0 gives 1 + 3 + 12 = 16.
			return ((int) _BlendMode) * 1 + ((int) _EnableWrap) * 3 + ((int) _FillType) * 6 + ((int) _HasColorMatrix) * 18 + ((int) _HasScaleGrid) * 36 + ((int) _IsMask) * 72;
		}
	}
}
