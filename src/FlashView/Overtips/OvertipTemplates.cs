/*
 * Holds one bound template of each overtip kind and hands out copies. CreateOvertip clones the
 * template that matches the requested type and detaches the clone from this control. The control
 * hides itself on Init, so the templates themselves stay hidden.
 */
using Flash;
using Flash.Controls;
using FlashView.Overtips.Controls;

namespace FlashView.Overtips
{
	internal class OvertipTemplates : Control
	{
		/// <summary>
		/// Each field is bound to the child clip named in its attribute and serves only as a source
		/// for clones.
		/// </summary>
		[Bind("OT_Produce")]
		private readonly ProductionOvertip _overtipProduction = new ProductionOvertip();
		
		[Bind("OT_Library")]
		private readonly BuildingLimitOvertip _overtipBuildingLimit = new BuildingLimitOvertip();
		
		[Bind("OT_CommonUp")]
		private readonly CommonOvertip _overtipCommon = new CommonOvertip();

		[Bind("OT_CommonText")]
		private readonly CommonTextOvertip _overtipCommonText = new CommonTextOvertip();

		[Bind("OT_Socium")]
		private readonly SocialOvertip _overtipSocium = new SocialOvertip();

		[Bind("OT_Text")]
		private readonly OvertipText _overtipText = new OvertipText();

		[Bind("OT_Flyoff")]
		private readonly FlyOutOvertip _overtipFlyOutText = new FlyOutOvertip();

		[Bind("OT_FlyOffRes")]
		private readonly FlyOffResOvertip _overtipFlyOffRes = new FlyOffResOvertip();

		[Bind("OT_Prof")]
		private readonly BuffBuildingOvertip _overtipBuffBuilding = new BuffBuildingOvertip();
		
		[Bind("OT_Information")]
		private readonly SimpleTextOvertip _simpleTextOvertip = new SimpleTextOvertip();

		
		public OvertipTemplates()
		{
		}
		
		protected override void Init()
		{
			base.Init();
			
			// Hides the template container so the bound originals stay hidden; only the copies
			// returned by CreateOvertip are meant to appear.
			Visible = false;
		}

		public T CreateOvertip<T>() where T : BaseOvertip
		{
			// For a type parameter with no branch below, this stays null and is what the method
			// returns.
			T overtip = null;
			
			if (typeof(T) == typeof(CommonOvertip))
			{
				overtip = DisplayObject.Instantiate(_overtipCommon) as T;
			}
			else if (typeof(T) == typeof(CommonTextOvertip))
			{
				overtip = DisplayObject.Instantiate(_overtipCommonText) as T;
			}
			else if (typeof(T) == typeof(SocialOvertip))
			{
				overtip = DisplayObject.Instantiate(_overtipSocium) as T;
			}
			else if (typeof(T) == typeof(OvertipText))
			{
				overtip = DisplayObject.Instantiate(_overtipText) as T;
			}
			else if (typeof(T) == typeof(FlyOutOvertip))
			{
				overtip = DisplayObject.Instantiate(_overtipFlyOutText) as T;
			}
			else if (typeof(T) == typeof(ProductionOvertip))
			{
				overtip = DisplayObject.Instantiate(_overtipProduction) as T;
			}
			else if (typeof(T) == typeof(BuildingLimitOvertip))
			{
				overtip = DisplayObject.Instantiate(_overtipBuildingLimit) as T;
			}
			else if (typeof(T) == typeof(FlyOffResOvertip))
			{
				overtip = DisplayObject.Instantiate(_overtipFlyOffRes) as T;
			}
			else if (typeof(T) == typeof(BuffBuildingOvertip))
			{
				overtip = DisplayObject.Instantiate(_overtipBuffBuilding) as T;
			}
			else if (typeof(T) == typeof(SimpleTextOvertip))
			{
				overtip = DisplayObject.Instantiate(_simpleTextOvertip) as T;
			}
			
			// Removes the clone from this control's children so the caller can add it to its own
			// layer instead of leaving it under this hidden container.
			RemoveChild(overtip);
			return overtip;
		}
	}
}
