namespace FlashView.Overtips.Controls
{
    using Flash;

    using FlashView.Utils;
    using FlashView.ViewEntities;

    using ViewModel.Entities;

    /// <summary>
    /// A single icon over a building: what it has ready to collect, or why it rests. The icon clip
    /// has one labelled frame per icon; the overtip's own timeline is the jump that calls for a
    /// click.
    /// </summary>
    internal class CommonOvertip : BaseOvertip
    {
        [Bind("icon")]
        private readonly MovieClip _icon = new MovieClip();

        /// <summary>
        /// The icon frame of the pack's main resource, as ResourceIcon names its frames.
        /// </summary>
        public static string GetResourceFrameName(ResourcePack pack, FractionType fractionType)
        {
            ResourceIconType iconType;
            int count;
            ResourcePackUtils.GetResourceIconAndPrice(pack, fractionType, out iconType, out count);
            return EnumUtils.GetEnumDescription(iconType);
        }

        /// <summary>
        /// Shows the icon frame with that label; an unknown label leaves the icon as it is.
        /// </summary>
        public void ShowFrame(string frameName)
        {
            int frame = _icon.GetFrameByName(frameName);
            if (frame != -1)
            {
                _icon.GotoAndStop(frame);
            }
        }

        public void StartJumpingAnimation()
        {
            GotoAndPlay(1);
        }

        public void StopJumpingAnimation()
        {
            GotoAndStop(1);
        }
    }
}
