/*
 * Rank badge that shows a hero rank's icon with a tooltip resolved from the rank's text. It hides
 * itself and clears both icon and tooltip when the rank is null.
 */
using Flash;
using Flash.Controls;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Models;

namespace FlashView.Controls
{
    public class RankIcon : SystemTooltipControl
    {
        [Bind("rankIcon")] private readonly ImageBox _icoRank = new ImageBox();

        protected override void Init()
        {
            base.Init();
            // Auto-size lets the image keep the icon's own size.
            _icoRank.SizeMode = ImageSizeMode.AutoSize;
        }

        public void SetRank(HeroRankDescription rank)
        {
            Visible = rank != null;
            _icoRank.Image = rank != null ? rank.Icon : string.Empty;
            TooltipText = rank != null ? TooltipResolver.ResolveNameMapText(rank.Tooltip, rank) : string.Empty;
        }
    }
}
