/*
 * Contract for unsoulbinding a talent, either on its own or with a target Control.
 */
using Flash.Controls;
using ViewModel.Entities;

namespace FlashView.Controls.NewHeroManageControls
{
    internal interface IUnsoulbounder
    {
        void UnsoulboundTalent(Talent talent);
        void UnsoulboundTalent(Talent talent, Control target);
    }
}
