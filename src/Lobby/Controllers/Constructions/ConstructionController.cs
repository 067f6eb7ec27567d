/*
 * Keeps one construction's scene object in step with its model. It builds or adopts the UIControl,
 * subscribes to the model's property and position change events, and forwards mouse input to
 * ConstructionsBrushesController. A level change that crosses a visual grade replaces the scene
 * object through an upgrade effect. A position change plays a rotate or move effect, or snaps a
 * decoration into place. While an effect runs, the control is disabled and _uiIsActive is false
 * until the effect's callback restores them, and Destroy must be called to undo the subscriptions
 * and call SetMapSectonsStatus with true.
 */
using Lobby.Configs;
using Lobby.Controllers.Constructions.Animations;
using Lobby.Controllers.Constructions.BuildingProcess;
using Lobby.Controllers.EditBrushes;
using Lobby.Tools;
using static Lobby.Tools.Accessor;
using Lobby.UI.InteractionInterfaces;
using ModelData;
using ModelData.BasicTypes;
using ModelData.Influence2Logic;
using System;
using Unity.Components;
using Unity.Components.SoundsManager;
using Unity.Components.DefaultUIWrappers;
using UnityEngine;


namespace Lobby.Controllers.Constructions
{
  public class ConstructionController
  {
    #region Containers

    public enum ConstructionStates
    {
      REST,
      PRODUCTION,
      WAITING_FOR_COLLECTION
    }

    #endregion

    #region Fields

    private readonly ComponentsAccessor _accessor;
    private AnimationsSwitcher _animationsSwitcher;
    private readonly ConstructionsBrushesController _brushesController;
    private readonly Construction _construction;
    private UIControl _control;
    /// <summary>
    /// False while a rotate or move effect runs, and exposed through UIIsActive; the second
    /// constructor leaves it false until PostEffectInit runs.
    /// </summary>
    private bool _uiIsActive;
    /// <summary>
    /// Locator transform found under the control's object; set by the first constructor or by
    /// PostEffectInit, and read by Locator and by every building moved event.
    /// </summary>
    private Transform _locator;
    /// <summary>
    /// Copy of X, Y and Pitch from the last handled position; OnConstructionReplaced compares
    /// against it and passes it to SetMapSectonsStatus as the old position.
    /// </summary>
    private ConstructionPosition _lastPosition;
    /// <summary>
    /// Level seen at the last OnConstructionChanged, used to detect that the level changed.
    /// </summary>
    private int _lastLevel;
    /// <summary>
    /// Editor-only level counter advanced by clicks in OnClick; starts at 0 and stops at the plan's
    /// level count.
    /// </summary>
    private int _editorLevel;
    /// <summary>
    /// Set by the delayed hover so that OnMouseExit plays FADE_OUT only after FADE_IN was
    /// requested.
    /// </summary>
    private bool _isOver;

    #endregion

    #region Public members

    /// <summary>
    /// Adopts a control whose scene object already exists, so animation state, event bindings and
    /// locator are set up at once and the UI is marked active.
    /// </summary>
    public ConstructionController(Construction construction, UIControl control,
                                  ConstructionsBrushesController brushesController, ComponentsAccessor accessor)
    {
      _construction = construction;
      _accessor = accessor;
      _brushesController = brushesController;
      _control = control;
      _lastLevel = construction.Level;

      _animationsSwitcher = AnimationsSwitcher.Create(_control.gameObject);
      // The animation follows the model, WORK while producing and IDLE otherwise; the same choice
      // repeats in PostEffectInit and OnConstructionChanged.
      if (_construction.ProductionState == ProductionState.WORK)
      {
        _animationsSwitcher.SwitchState(ConstructionAnimationStates.WORK);
      }
      else
      {
        _animationsSwitcher.SwitchState(ConstructionAnimationStates.IDLE);
      }

      BindEvents(_control);

      _locator = Utils.GetLocator(_control.gameObject).transform;
      _accessor.SceneEventsImpl.CallBuildingMovedEvent(_construction, _locator.position);
      _construction.OnPropertiesChangeEvent += OnConstructionChanged;
      _construction.Position.OnPropertiesChangeEvent += OnConstructionReplaced;

      // Called with false for the current position here, while Destroy calls it with true for the
      // same construction.
      Accessor.MapController.SetMapSectonsStatus(_construction, false);
      // The snapshot is a new object filled with copied values, so later changes to Position don't
      // alter it.
      _lastPosition = new ConstructionPosition(null);
      _lastPosition.X = _construction.Position.X;
      _lastPosition.Y = _construction.Position.Y;
      _lastPosition.Pitch = _construction.Position.Pitch;
      _uiIsActive = true;
    }

    /// <summary>
    /// Creates the scene object itself: a decoration gets its control at once and is initialised
    /// directly, while any other construction passes PostEffectInit as a callback to
    /// BuildObjectContol.
    /// </summary>
    public ConstructionController(Construction construction, ConstructionsBrushesController brushesController,
                                  ComponentsAccessor accessor)
    {
      _construction = construction;
      _accessor = accessor;
      _brushesController = brushesController;
      _lastLevel = construction.Level;

      if (Utils.IsDecoration(construction))
      {
        _control = ConstructionsFactory.CreateControl(construction);
        PostEffectInit(_control.gameObject);
      }
      else
      {
        _control = ConstructionsFactory.BuildObjectContol(construction, PostEffectInit);
      }

      // Stays disabled until PostEffectInit sets it from GetControlActivity.
      _control.enabled = false;
      BindEvents(_control);

      _construction.OnPropertiesChangeEvent += OnConstructionChanged;
      _construction.Position.OnPropertiesChangeEvent += OnConstructionReplaced;

      Accessor.MapController.SetMapSectonsStatus(_construction, false);
      _lastPosition = new ConstructionPosition(null);
      _lastPosition.X = _construction.Position.X;
      _lastPosition.Y = _construction.Position.Y;
      _lastPosition.Pitch = _construction.Position.Pitch;
    }

    #endregion

    #region Public properties

    public bool UIIsActive
    {
      get { return _uiIsActive; }
    }

    public Construction Construction
    {
      get { return _construction; }
    }

    public UIControl UIControl
    {
      get { return _control; }
    }

    public Vector3 Locator
    {
      get { return _locator.position; }
    }

    #endregion

    private void UnBindEvents(UIControl control)
    {
      control.MouseUpEvent -= OnClick;
      control.MouseOverDelayEvent -= OnMouseDelayOver;
      control.MouseOverEvent -= OnMouseOver;
      control.MouseExitEvent -= OnMouseExit;
    }

    private void BindEvents(UIControl control)
    {
      control.MouseUpEvent += OnClick;
      control.MouseOverDelayEvent += OnMouseDelayOver;
      control.MouseOverEvent += OnMouseOver;
      control.MouseExitEvent += OnMouseExit;
    }

    /// <summary>
    /// Finishes setup for a fresh scene object: locator, moved event, animation switcher and
    /// control activity. It reads _control rather than x and does nothing while either is null, so
    /// _locator, the switcher and _uiIsActive then keep their earlier values.
    /// </summary>
    private void PostEffectInit(GameObject x)
    {
      if (x != null && _control != null)
      {
        _locator = Utils.GetLocator(_control.gameObject).transform;
        _accessor.SceneEventsImpl.CallBuildingMovedEvent(_construction, _locator.position);
        _animationsSwitcher = AnimationsSwitcher.Create(_control.gameObject);
        if (_construction.ProductionState == ProductionState.WORK)
        {
          _animationsSwitcher.SwitchState(ConstructionAnimationStates.WORK);
        }
        else
        {
          _animationsSwitcher.SwitchState(ConstructionAnimationStates.IDLE);
        }
        _control.enabled = Accessor.UIControllersHolder.BuildedConstructionsUIController.GetControlActivity(_construction);
        _uiIsActive = true;
      }
    }

    /// <summary>
    /// Handlers and model subscriptions are removed first so no further input or change reaches
    /// this controller. The destruction effect then starts from the object's current transform
    /// before the object is destroyed; decorations skip the effect.
    /// </summary>
    public void Destroy()
    {
      UnBindEvents(_control);
      _construction.OnPropertiesChangeEvent -= OnConstructionChanged;
      _construction.Position.OnPropertiesChangeEvent -= OnConstructionReplaced;
      Accessor.MapController.SetMapSectonsStatus(_construction, true);

      if (!Utils.IsDecoration(_construction))
      {
        Accessor.EffectsManager.PlayDestructionEffect(_control.gameObject,
                                                      _control.gameObject.transform.position,
                                                      _control.gameObject.transform.rotation);
      }

      UnityEngine.Object.Destroy(_control.gameObject);
      Sound.PlayUI("UiClose");
    }

    #region Event handlers

    #region UIControl

    /// <summary>
    /// Every click goes to the brush controller first. In the editor with no build mode, each click
    /// also advances _editorLevel until a grade-changing level or the plan's maximum. Example: 5
    /// levels, grades change at 3 and 5, start at 0: the first click stops at 3 and swaps the
    /// model, the second stops at 5, and later clicks do nothing because 5 is not below 5.
    /// </summary>
    private void OnClick(UIControl sender, Flash.MouseButton mouseButton)
    {
      _brushesController.ConstructionClicked(_construction, _control, mouseButton);
      if (Application.isEditor && _brushesController.CurrentMode == BuildMode.NONE)
      {
        int maxLevel = Utils.GetPlan(_construction).Levels.Count;
        if (_editorLevel < maxLevel)
        {
          while (true)
          {
            ++_editorLevel;
            Debug.Log(string.Format("Editor level updated to {0}/{1}", _editorLevel, maxLevel));
            if (ConstructionsFactory.IsVisualGradeChangingLevel(_construction, _editorLevel))
            {
              Debug.Log(string.Format("Changing visual grade..."));
              // The old object is captured before the effect because the callback reassigns
              // _control.
              var oldC = _control.gameObject;
              Accessor.EffectsManager.PlayBuildingUpgradeEffect(_control.gameObject, () =>
              {
                // In this path the handlers move to the new control only when the effect
                // completes.
                UnBindEvents(_control);
                UnityEngine.Object.Destroy(oldC);
                _control = ConstructionsFactory.CreateControlInEditor(_construction, _editorLevel);
                PostEffectInit(_control.gameObject);
                BindEvents(_control);
              }, null);
              Debug.Log(string.Format("Changing visual grade...Ok"));
              break;
            }
            else if (_editorLevel >= maxLevel)
              break;
          }
        }
      }
    }

    private void OnMouseDelayOver(UIControl sender)
    {
      if (_animationsSwitcher != null)
      {
        _animationsSwitcher.SwitchState(ConstructionAnimationStates.FADE_IN);
      }
      _isOver = true;
    }

    private void OnMouseOver(UIControl sender)
    {
      _brushesController.ConstructionHovered(_construction, _control);
    }

    /// <summary>
    /// FADE_OUT is tied to _isOver, so a pass that never raised the delayed hover doesn't fade out;
    /// the unhover is forwarded either way.
    /// </summary>
    private void OnMouseExit(UIControl sender)
    {
      if(_isOver == true)
      {
        if (_animationsSwitcher != null)
        {
          _animationsSwitcher.SwitchState(ConstructionAnimationStates.FADE_OUT);
        }
        _isOver = false;
      }
      _brushesController.ConstructionUnHovered(_construction, _control);
    }

    #endregion

    private void OnProgressChanged()
    {
    }

    /// <summary>
    /// The level check comes first so a grade swap starts before the animation is refreshed, and
    /// _lastLevel is updated only afterwards. The switcher is null until an object has been
    /// initialised.
    /// </summary>
    private void OnConstructionChanged(object obj)
    {
      if (_construction.Level != _lastLevel)
      {
        OnLevelChanged();
        _lastLevel = _construction.Level;
      }

      if (_animationsSwitcher != null)
      {
        if (_construction.ProductionState == ProductionState.WORK)
        {
          _animationsSwitcher.SwitchState(ConstructionAnimationStates.WORK);
        }
        else
        {
          _animationsSwitcher.SwitchState(ConstructionAnimationStates.IDLE);
        }
      }
    }

    /// <summary>
    /// Replaces the scene object only when the plan supports visual grades, Config.ShowVisualGrades
    /// is on and the factory reports the current level as grade changing. Handlers are unbound
    /// before the effect so the old object stops forwarding input while it plays; the callback
    /// destroys it, builds a new control and rebinds.
    /// </summary>
    private void OnLevelChanged()
    {
      if (Utils.GetPlan(_construction).SupportVisualGradesChanging)
        if (Config.ShowVisualGrades)
        {
          if (ConstructionsFactory.IsVisualGradeChangingLevel(_construction) == false)
            return;
          UnBindEvents(_control);
          var oldC = _control.gameObject;
          Accessor.EffectsManager.PlayBuildingUpgradeEffect(_control.gameObject, () =>
          {
            UnityEngine.Object.Destroy(oldC);
            _control = ConstructionsFactory.CreateControl(_construction);
            PostEffectInit(_control.gameObject);
            BindEvents(_control);
          }, null);
        }
    }

    /// <summary>
    /// Also fires for position changes that leave X, Y and Pitch as they were; those return early
    /// with no effect, map update or sound.
    /// </summary>
    private void OnConstructionReplaced(object obj)
    {
      if (_lastPosition.X == _construction.Position.X
          && _lastPosition.Y == _construction.Position.Y
          && _lastPosition.Pitch == _construction.Position.Pitch)
      {
        return;
      }

      // With the rotation brush last chosen, the rotate effect plays; otherwise decorations snap
      // to their new world transform and all other constructions play the move effect.
      if (_brushesController.LastBrushType == typeof(RotationBrushLogic))
      {
        _control.enabled = false;
        _uiIsActive = false;

        // Emitters are stopped and cleared so no particles trail during the rotation; the callback
        // looks them up again and turns emission back on.
        var particles = _control.gameObject.GetComponentsInChildren<ParticleEmitter>();
        foreach (var ps in particles)
        {
          if (ps.enabled)
          {
            ps.emit = false;
            ps.ClearParticles();
          }
        }

        Accessor.EffectsManager.RotateConstruction(_construction,
                                                   _control.gameObject,
                                                   (a) =>
                                                   {
                                                     // After the effect the UI is active again, and the
                                                     // control's enabled state comes from
                                                     // GetControlActivity rather than being forced on.
                                                     _uiIsActive = true;
                                                     _control.enabled = Accessor.UIControllersHolder.BuildedConstructionsUIController.GetControlActivity(_construction);
                                                     if(_uiIsActive == false)
                                                     {
                                                       _control.enabled = false;
                                                     }
                                                     _accessor.SceneEventsImpl.CallBuildingMovedEvent(_construction, _locator.position);

                                                     particles = _control.gameObject.GetComponentsInChildren<ParticleEmitter>();
                                                     foreach (var ps in particles)
                                                     {
                                                       if (ps.enabled)
                                                       {
                                                         ps.emit = true;
                                                         ps.ClearParticles();
                                                       }
                                                     }
                                                   });
      }
      else if (Utils.IsDecoration(_construction))
      {
        _control.transform.position = Utils.GetConstructionWorldPosition(_construction);
        _control.transform.rotation = Utils.GetConstructionWorldRotation(_construction);
        _accessor.SceneEventsImpl.CallBuildingMovedEvent(_construction, _locator.position);
      }
      else
      {
        _control.enabled = false;
        _uiIsActive = false;
        Accessor.EffectsManager.MoveConstruction(_construction,
                                                 _control.gameObject,
                                                 (a) =>
                                                 {
                                                   _uiIsActive = true;
        _control.enabled = Accessor.UIControllersHolder.BuildedConstructionsUIController.GetControlActivity(_construction);
                                                   if(_uiIsActive == false)
                                                   {
                                                     _control.enabled = false;
                                                   }
                                                   // The move callback restores the animation that
                                                   // matches the production state.
                                                   if (_construction.ProductionState == ProductionState.WORK)
                                                   {
                                                     _animationsSwitcher.RestoreState(ConstructionAnimationStates.WORK);
                                                   }
                                                   else
                                                   {
                                                     _animationsSwitcher.RestoreState(ConstructionAnimationStates.IDLE);
                                                   }
                                                   _accessor.SceneEventsImpl.CallBuildingMovedEvent(_construction, _locator.position);
                                                 });
      }

      // Sections of the old position are set true using the snapshot, then the current ones false,
      // and only then is the snapshot replaced; in another order the new position would be passed
      // as the old one.
      Accessor.MapController.SetMapSectonsStatus(_construction, _lastPosition, true);
      Accessor.MapController.SetMapSectonsStatus(_construction, false);
      _lastPosition = new ConstructionPosition(null);
      _lastPosition.X = _construction.Position.X;
      _lastPosition.Y = _construction.Position.Y;
      _lastPosition.Pitch = _construction.Position.Pitch;
      Sound.PlayUI("UiOpenBig");
    }

    #endregion
  }
}
