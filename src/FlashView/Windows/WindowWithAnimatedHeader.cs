/*
 * Abstract GameScreenWindow subtype that adds no behaviour and has only a protected constructor.
 */
using Flash.Controls;

namespace FlashView.Windows
{
	internal abstract class WindowWithAnimatedHeader : GameScreenWindow
	{
		protected WindowWithAnimatedHeader()
		{
		}
	}
}
