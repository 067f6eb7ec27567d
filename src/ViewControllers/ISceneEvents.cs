/*
 * Events the scene raises for view controllers to subscribe to: clicks and hover on the gate,
 * academy, castle and buildings, building moves and placement, sell and pocket attempts, build
 * mode, escape and match end, connection loss and restore, and camera mode.
 */
using System;
using CastleTypes;
using ModelData;

namespace ViewControllers
{
    /// <summary>
    /// Scene input and connection state that the view controllers subscribe to.
    /// </summary>
    public interface ISceneEvents
    {
        event Action GateClickEvent;
        event Action AcademyClickEvent;
        event Action CastleClickEvent;
        event Action<Construction, ViewModel.Primitives.Vector3> BuildingMoved;
        event Action<Construction> BuildingClickEvent;
        event Action<Construction> BuildingMouseOverEvent;
        event Action<Construction> BuildingMouseOutEvent;
        event Action<Construction> BuildingPlaced;
        /// <summary>
        /// Carries a Constructon, not the Construction the other building events pass.
        /// </summary>
        event Action<Constructon> BuildingProcessStarted;
        event Action<ModelData.Influence2Logic.BuildMode> BuildingModeChanged;
        event Action<Construction> SellConstructionAttempt;
        event Action<Construction> MoveConstructionToPocketAttempt;
        event Action EscPressed;
        event Action EndMatchSession;
        event Action ConnectionLostEvent;
        event Action ConnectionRestoreEvent;
        event Action<CameraMode> CameraModeChanged;
        event Action<int> CameraModeLimitReached;
    }
}
