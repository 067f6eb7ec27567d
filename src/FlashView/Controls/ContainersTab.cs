/*
 * Tab control for container widgets that uses image selection buttons.
 */
using Flash.Controls;


namespace FlashView.Controls
{
    class ContainersTab<TType> : BaseContainersTab<TType, ImageSelectionButton>
    {
    }
}
