/*
 * Shows the blazon frame for a fraction, and hides it when there is none.
 */
namespace FlashView.Controls.NewHeroManageControls
{
    using Flash.Controls;
    using Flash;
    using ViewModel.Entities;

    internal class BlazonControl : Control
    {
        public BlazonControl()
        {
        }

        /// <summary>
        /// Dwarfs use frame 1 and Elfs use frame 2; any other value leaves visibility and frame
        /// unchanged.
        /// </summary>
        public void SetFraction(FractionType fraction)
        {
            switch (fraction)
            {
                case FractionType.None:
                    Visible = false;
                    break;
                case FractionType.Dwarfs:
                    Visible = true;
                    GotoAndStop(1);
                    break;
                case FractionType.Elfs:
                    Visible = true;
                    GotoAndStop(2);
                    break;
            }
        }
    }
}
