/*
 * Contract that receives the talent to upgrade through SetTalentToUpgrade.
 */
namespace FlashView.Controls.TalentsUpgrade
{
    internal interface IUpgradeableReceiver
    {
        void SetTalentToUpgrade(ViewModel.Entities.Talent talent);
    }
}
