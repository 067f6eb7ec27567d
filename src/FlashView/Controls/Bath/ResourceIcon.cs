/*
 * Shows a resource icon by jumping to the clip frame named after the ResourceIconType's enum
 * description; a name with no frame (-1) leaves the current frame.
 */
#region Using Directives

using FlashView.Utils;
using FlashView.ViewEntities;


#endregion

namespace FlashView.Controls.Bath
{
    #region Using Directives

    using Flash;
    using Flash.Controls;
    using FlashView;
    using ViewModel;
    using ViewModel.Entities;

    #endregion

    internal class ResourceIcon : Control
    {
        public ResourceIcon()
        {
        }

        public void SwitchToResource(ResourceIconType iconType)
        {
            string frameName = EnumUtils.GetEnumDescription(iconType);
            int frameNumber = GetFrameByName(frameName);
            if (frameNumber == -1)
                return;
            GotoAndStop(frameNumber);
        }
    }
}
