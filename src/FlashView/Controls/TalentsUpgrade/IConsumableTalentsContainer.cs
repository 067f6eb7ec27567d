/*
 * Contract for adding a talent to the consumables and for removing one from them.
 */
using ViewModel.Entities;

namespace FlashView.Controls.TalentsUpgrade
{
    internal interface IConsumableTalentsContainer
    {
        void AddTalentToConsumables(Talent talent);
        void RemoveTalentFromConsumables(Talent talent);
    }
}
