/*
 * Binds a mask clip and a value text field. On Init it builds a PopulationResourceControlHandler
 * that drives both of them from population values.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls
{
	internal class PopulationResourceControl : SystemTooltipControl
	{
		[Bind("mask")]
		private readonly Control _mask = new Control();

		[Bind("value_txt")]
		private readonly TextField _txtValue = new TextField();

		public ResourceControlHandler Handler { get; private set; }

		protected override void Init()
		{
			base.Init();
			Handler = new PopulationResourceControlHandler(this, _txtValue, _mask);
		}
	}
}
