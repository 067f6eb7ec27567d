/*
 * Brush for the destroy mode: a click on a construction raises a sell attempt through the scene
 * events, while hover, unhover and Destroy do nothing.
 */
using Lobby.UI.InteractionInterfaces;
using ModelData;
using CydeRa;
using Unity.Components.DefaultUIWrappers;


namespace Lobby.Controllers.EditBrushes
{
  public class DestroyBrushLogic : IBrushLogic
  {
    #region Fields

    private ComponentsAccessor _accessor;

    #endregion

    #region Public members

    public DestroyBrushLogic(ComponentsAccessor accessor)
    {
      _accessor = accessor;
      CLI.Debug("DestroyBrushLogic initialized");
    }

    #endregion

    #region IBrushLogic Members

    /// <summary>
    /// No checks here, since ConstructionsBrushesController already drops right clicks and unknown
    /// static data.
    /// </summary>
    public void ConstructionClicked(Construction construction, UIControl uiElement)
    {
      _accessor.SceneEventsImpl.CallSellConstructionAttempt(construction);
    }

    public void Destroy() { }

    public void ConstructionHovered(Construction construction, UIControl uiElement) { }

    public void ConstructionUnHovered(Construction construction, UIControl uiElement) { }

    #endregion
  }
}
