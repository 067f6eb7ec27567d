using Lobby.Tools;
using Lobby.UI.InteractionInterfaces;
using ModelData;
using CydeRa;
using Unity.Components.DefaultUIWrappers;


namespace Lobby.Controllers.EditBrushes
{
  /// <summary>
  /// Brush that picks up a clicked construction: a building brush of it follows the cursor and
  /// its release sends the construction to the new place.
  /// </summary>
  public class ReplaceBrushLogic : IBrushLogic
  {
    #region Public members

    public ReplaceBrushLogic(ComponentsAccessor accessor)
    {
      CLI.Debug("ReplaceBrushLogic initialized");
    }

    #endregion

    #region IBrushLogic Members

    public void ConstructionClicked(Construction construction, UIControl uiElement)
    {
      Accessor.UIControllersHolder.BuildingProcessManager.StartBuildingProcess(construction);
    }

    public void ConstructionHovered(Construction construction, UIControl uiElement) { }

    public void ConstructionUnHovered(Construction construction, UIControl uiElement) { }

    public void Destroy() { }

    #endregion
  }
}
