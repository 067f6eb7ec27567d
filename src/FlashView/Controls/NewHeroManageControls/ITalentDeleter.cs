/*
 * Contract for deleting a list of talents, with a flag that asks for a message box.
 */
using System.Collections.Generic;
using ViewModel.Entities;

namespace FlashView.Controls.NewHeroManageControls
{
    public interface ITalentDeleter
    {
        void DeleteTalents(List<Talent> talent, bool needMessageBox);
    }
}
