/*
 * Routes mouse input on constructions to the active brush or, when no brush is set, raises the
 * matching scene events. ChangeBrush swaps brushes by build mode, records the brush type that
 * ConstructionController checks to choose the rotate effect, and announces the new mode. While
 * Block is true, hover, unhover and construction click calls are ignored.
 */
using System;
using CastleTypes;
using Lobby.Model;
using Lobby.Tools;
using static Lobby.Tools.Accessor;
using Lobby.UI.InteractionInterfaces;
using ModelData;
using ModelData.Influence2Logic;
using CydeRa;


namespace Lobby.Controllers.EditBrushes
{
  public class ConstructionsBrushesController
  {
    #region Fields

    private ComponentsAccessor _accessor;
    /// <summary>
    /// Null when no brush is active, as after NONE or any mode that the switch in ChangeBrush has
    /// no case for.
    /// </summary>
    private IBrushLogic _currentBrushLogic;
    private BuildMode _currentMode;
    private bool _isBlocked;
    /// <summary>
    /// Type of the active brush; MoveToPocketBrushLogic before the first mode change, and null
    /// whenever ChangeBrush leaves no brush.
    /// </summary>
    private Type _lastBrushType = typeof(MoveToPocketBrushLogic);

    #endregion

    #region Public members

    public ConstructionsBrushesController(ComponentsAccessor accessor)
    {
      _accessor = accessor;
    }

    #endregion

    #region Public properties

    public Type LastBrushType
    {
      get { return _lastBrushType; }
    }

    public bool Block
    {
      get { return _isBlocked; }
      set { _isBlocked = value; }
    }

    public BuildMode CurrentMode
    {
      get { return _currentMode; }
    }

    public IBrushLogic CurrentBrushLogic
    {
      get { return _currentBrushLogic; }
    }

    #endregion

    #region Public Methods

    // Delegate Construction events

    public void ConstructionHovered(Construction construction, Unity.Components.DefaultUIWrappers.UIControl uiElement)
    {
      if (_isBlocked == false)
      {
        if (_currentBrushLogic != null)
          _currentBrushLogic.ConstructionHovered(construction, uiElement);
        _accessor.SceneEventsImpl.CallBuildingMouseOverEvent(construction);
      }
    }

    public void ConstructionUnHovered(Construction construction, Unity.Components.DefaultUIWrappers.UIControl uiElement)
    {
      if (_isBlocked == false)
      {
        if (_currentBrushLogic != null)
          _currentBrushLogic.ConstructionUnHovered(construction, uiElement);
        _accessor.SceneEventsImpl.CallBuildingMouseOutEvent(construction);
      }
    }

    /// <summary>
    /// With a brush active, right clicks are dropped, and a left click reaches the brush only when
    /// the construction's PersistentId has an entry in StaticDataCache, otherwise a data assert is
    /// logged. Without a brush the click becomes a building click event.
    /// </summary>
    public void ConstructionClicked(Construction construction, Unity.Components.DefaultUIWrappers.UIControl uiElement, Flash.MouseButton mouseButton)
    {
      if (_isBlocked == false)
      {
        if (_currentBrushLogic != null)
        {
          if(mouseButton == Flash.MouseButton.Right)
          {
            return;
          }else
          {
            
            var constructionInfo = StaticDataCache.Get<Constructon>(construction.PersistentId);
            if (constructionInfo == null)
            {
              CLI.DataAssert("Construction {0} not found in StaticData.", construction.PersistentId);
              return;
            }

            _currentBrushLogic.ConstructionClicked(construction, uiElement);
          }

        }
        else
        {
          _accessor.SceneEventsImpl.CallBuildingClickEvent(construction);
        }
      }
    }

    /// <summary>
    /// Acts only with no active brush and no block; each type is checked on its own, so a call
    /// raises only its own type's event.
    /// </summary>
    public void StaticConstructionClicked(StaticConstructionType type,
                                          Unity.Components.DefaultUIWrappers.UIControl uiElement,
                                          Flash.MouseButton mb)
    {
      if (_currentBrushLogic == null)
      {
        if (_isBlocked == false)
        {
          if (type == StaticConstructionType.GATE)
          {
            _accessor.SceneEventsImpl.CallOnGatesClick();
          }if (type == StaticConstructionType.ACADEMY)
          {
            _accessor.SceneEventsImpl.CallOnAcademyClickEvent();
          }
          if (type == StaticConstructionType.CASTLE)
          {
            _accessor.SceneEventsImpl.CallOnCastleClickEvent();
          }
        }
      }
    }

    /// <summary>
    /// Requesting the current mode does nothing. Otherwise the old brush is destroyed first, and
    /// leaving NEW_PLACE also deletes the building process brush, before the new brush is made.
    /// </summary>
    public void ChangeBrush(BuildMode mode)
    {
      if (_currentMode == mode)
        return;

      if (_currentBrushLogic != null)
      {
        _currentBrushLogic.Destroy();
        _currentBrushLogic = null;
      }

      if (_currentMode == BuildMode.NEW_PLACE)
      {
        Accessor.UIControllersHolder.BuildingProcessManager.DeleteExistingBrush();
      }

      switch (mode)
      {
        case BuildMode.DESTROY:
          _currentBrushLogic = new DestroyBrushLogic(_accessor);
          break;
        case BuildMode.ROTATE:
          _currentBrushLogic = new RotationBrushLogic(_accessor);
          break;
        case BuildMode.REPLACE:
          _currentBrushLogic = new ReplaceBrushLogic(_accessor);
          break;
        case BuildMode.MOVE_TO_POCKET:
          _currentBrushLogic = new MoveToPocketBrushLogic(_accessor);
          break;
        case BuildMode.NONE:
          if (_currentBrushLogic != null)
          {
            _currentBrushLogic.Destroy();
            _currentBrushLogic = null;
          }
          break;
      }

      // Example: ROTATE leaves RotationBrushLogic here, and NONE leaves null.
      if (_currentBrushLogic != null)
      {
        _lastBrushType = _currentBrushLogic.GetType();
      }
      else
      {
        _lastBrushType = null;
      }

      _currentMode = mode;
      _accessor.SceneEventsImpl.CallChangedBuildingModeEvent(mode);
      // Controls are reactivated after every mode change that gets this far.
      Accessor.UIControllersHolder.BuildedConstructionsUIController.TryToSetControlsActive(true);
    }

    #endregion
  }
}
