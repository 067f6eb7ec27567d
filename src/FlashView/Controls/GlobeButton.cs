/*
 * A button whose bound globe child starts its animation only when StartPlayingAnimation is called.
 */
using Flash;
using Flash.Controls;

namespace FlashView.Controls
{
	internal class GlobeButton : Button
	{
	    [Bind("globe_mc")]
        private readonly Control _globe = new Control();

	    public GlobeButton()
        {
        }

	    public void StartPlayingAnimation()
	    {
	        _globe.Play();
	    }
	}
}
