/*
 * Contract for upgrading one talent, with a flag that asks for a message box.
 */
using ViewModel.Entities;

namespace FlashView.Controls.NewHeroManageControls
{
    internal interface ITalentUpgrader
    {
        void UpgradeTalent(Talent talent, bool needMessageBox);
    }
}
