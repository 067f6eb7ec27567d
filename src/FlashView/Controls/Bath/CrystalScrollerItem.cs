/*
 * Holds one crystal slot's talent and whether the slot is empty.
 */
using ViewModel.Entities;

namespace FlashView.Controls.Bath
{
    class CrystalScrollerItem
    {
        public Talent Talent { get; set; }

        public bool Empty { get; set; }
    }
}
