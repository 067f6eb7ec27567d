/*
 * Brush contract driven by construction clicks, hovers and unhovers, each passing the Construction
 * and its UIControl, plus a Destroy call.
 */
using ModelData;
using Unity.Components.DefaultUIWrappers;

namespace Lobby.Controllers.EditBrushes
{
    public interface IBrushLogic
    {
        void ConstructionClicked(Construction construction, UIControl uiElement);
        void ConstructionHovered(Construction construction, UIControl uiElement);
        void ConstructionUnHovered(Construction construction, UIControl uiElement);

        void Destroy();
    }
}
