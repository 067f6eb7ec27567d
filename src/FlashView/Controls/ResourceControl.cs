/*
 * Tooltip control showing a single resource value: it binds the value text field and on Init hands
 * it to a plain ResourceControlHandler, exposed as Handler.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls
{
	internal class ResourceControl : SystemTooltipControl
	{
		[Bind("value_txt")]
		private readonly TextField _txtValue = new TextField();


		public ResourceControlHandler Handler { get; private set; }

		protected override void Init()
		{
			base.Init();
			Handler = new ResourceControlHandler(this, _txtValue);
		}
	}
}
