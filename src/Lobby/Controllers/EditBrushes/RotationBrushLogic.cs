using Lobby.Tools;
using Lobby.UI.InteractionInterfaces;
using ModelData;
using CydeRa;
using Unity.Components.DefaultUIWrappers;


namespace Lobby.Controllers.EditBrushes
{
  /// <summary>
  /// Brush that turns a clicked construction a quarter turn where it stands, if its turned
  /// footprint still fits; the construction's controller plays the turn when the new pitch
  /// arrives.
  /// </summary>
  public class RotationBrushLogic : IBrushLogic
  {
    #region Fields

    private const int QuarterTurn = 90;

    #endregion

    #region Public members

    public RotationBrushLogic(ComponentsAccessor accessor)
    {
      CLI.Debug("RotationBrushLogic initialized");
    }

    #endregion

    #region IBrushLogic Members

    public void ConstructionClicked(Construction construction, UIControl uiElement)
    {
      var turned = new ConstructionPosition(null);
      turned.X = construction.Position.X;
      turned.Y = construction.Position.Y;
      turned.Pitch = (construction.Position.Pitch + QuarterTurn) % 360;
      if (!construction.GetPlan().CanBePlaced(turned, construction))
      {
        CLI.Debug("Construction {0} does not fit turned to {1}.", construction.Id, turned.Pitch);
        return;
      }
      Accessor.ActionManager.MoveFromPocket(construction, turned.X, turned.Y, turned.Pitch);
    }

    public void ConstructionHovered(Construction construction, UIControl uiElement) { }

    public void ConstructionUnHovered(Construction construction, UIControl uiElement) { }

    public void Destroy() { }

    #endregion
  }
}
