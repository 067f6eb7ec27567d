using Flash;
using Flash.Controls;
using ViewModel.Models;

namespace FlashView.Controls.LevelUp
{
    /// <summary>
    /// A hero or building the new level opens: its picture, what it costs (checked against the
    /// lord's resources) and its name as the tooltip.
    /// </summary>
    internal class LevelUpItem : SystemTooltipControl
    {
        [Bind("icon")]
        private readonly ImageBox _icon = new ImageBox();

        [Bind("price")]
        private readonly PriceControl _price = new PriceControl();

        private readonly LordViewModel _lordViewModel;

        public LevelUpItem(LordViewModel lordViewModel)
        {
            _lordViewModel = lordViewModel;
        }

        protected override void Init()
        {
            base.Init();
            _price.SetLord(_lordViewModel);
        }

        public void SetReward(LevelUpHeroReward.LevelUpReward reward)
        {
            _icon.Image = reward.Image;
            _price.Cash = _lordViewModel.Resources;
            _price.SetResources(reward.Cost);
            TooltipText = reward.Tooltip;
        }
    }
}
