/*
 * Works as an event hub between scene code and subscribers. Scene code calls a Call* method, which
 * raises the matching event only when it has subscribers. The constructor also attaches to
 * CInput.KeyDownEvent and to ActionManager's connection-lost and connection-restored events, so
 * those are relayed without explicit calls. Two conversions happen on the way: building positions
 * change from UnityEngine.Vector3 to ViewModel.Primitives.Vector3, and CameraModes values map onto
 * CameraMode.
 */
using System;
using CastleTypes;
using Lobby.Configs;
using static Lobby.Tools.Accessor;
using ModelData;
using UnityEngine;
using ViewControllers;

namespace Lobby.ComponentsManagement
{
    public class SceneEvents :
        ISceneEvents
    {
        public event Action GateClickEvent;
        public event Action AcademyClickEvent;
        public event Action CastleClickEvent;
        /// <summary>
        /// Subscribers receive the ViewModel vector type; CallBuildingMovedEvent converts the Unity
        /// position component by component.
        /// </summary>
        public event Action<Construction, ViewModel.Primitives.Vector3> BuildingMoved;
        public event Action<Construction> BuildingClickEvent;
        public event Action<Construction> BuildingMouseOverEvent;
        public event Action<Construction> BuildingMouseOutEvent;
        public event Action<Construction> BuildingPlaced;
        public event Action<Constructon> BuildingProcessStarted;
        public event Action<ModelData.Influence2Logic.BuildMode> BuildingModeChanged;
        public event Action<Construction> SellConstructionAttempt;
        public event Action<Construction> MoveConstructionToPocketAttempt;
        public event Action EscPressed;
        public event Action EndMatchSession;
        public event Action ConnectionLostEvent;
        public event Action ConnectionRestoreEvent;
        public event Action<CameraMode> CameraModeChanged;
        public event Action<int> CameraModeLimitReached;

        public void CallOnCastleClickEvent()
        {
            // Raising an event that has no subscribers would throw NullReferenceException, so
            // every Call* method checks for null first.
            if (CastleClickEvent != null) CastleClickEvent();
        }

        public void CallOnAcademyClickEvent()
        {
            if (AcademyClickEvent != null) AcademyClickEvent();
        }

        public void CallBuildingClickEvent(Construction sender)
        {
            if (BuildingClickEvent != null) BuildingClickEvent(sender);
        }

        public void CallBuildingMouseOverEvent(Construction sender)
        {
            if (BuildingMouseOverEvent != null) BuildingMouseOverEvent(sender);
        }

        public void CallBuildingMouseOutEvent(Construction sender)
        {
            if (BuildingMouseOutEvent != null) BuildingMouseOutEvent(sender);
        }

        public void CallBuildingMovedEvent(Construction sender, Vector3 overtypePosition)
        {
            if (BuildingMoved != null)
                BuildingMoved(sender, new ViewModel.Primitives.Vector3(overtypePosition.x, overtypePosition.y, overtypePosition.z));
        }

        public void CallOnGatesClick()
        {
            if (GateClickEvent != null) GateClickEvent();
        }

        public void CallSellConstructionAttempt(Construction c)
        {
            if (SellConstructionAttempt != null)
                SellConstructionAttempt(c);
        }

        public void CallMoveConstructionToPocketAttempt(Construction c)
        {
            if (MoveConstructionToPocketAttempt != null)
                MoveConstructionToPocketAttempt(c);
        }

        private void HotKeyEventHandler(KeyCode code)
        {
            // Only the key set as HotKeysConfig.Close raises EscPressed; every other key is
            // ignored.
            if (HotKeysConfig.Close == code && EscPressed != null)
                EscPressed();
        }

        public void CallBuildingProcessStartedEvent(Constructon construction)
        {
            if (BuildingProcessStarted != null)
                BuildingProcessStarted(construction);
        }

        public void CallEndMatchSessionEvent()
        {
            if (EndMatchSession != null)
                EndMatchSession();
        }

        public void CallChangedBuildingModeEvent(ModelData.Influence2Logic.BuildMode m)
        {
            if (BuildingModeChanged != null)
                BuildingModeChanged(m);
        }

        /// <summary>
        /// The handlers attached here stay attached for the instance's lifetime, because nothing in
        /// this class removes them.
        /// </summary>
        public SceneEvents()
        {
            CInput.KeyDownEvent += HotKeyEventHandler;
            ActionManager.OnConnectionLostEvent += CallOnConnectionLostEvent;
            ActionManager.OnConnectionRestoreEvent += CallOnConnectionRestoreEvent;
        }

        public void CallOnConnectionLostEvent()
        {
            if (ConnectionLostEvent != null)
            {
                ConnectionLostEvent();
            }
        }

        public void CallOnConnectionRestoreEvent()
        {
            if (ConnectionRestoreEvent != null)
            {
                ConnectionRestoreEvent();
            }
        }

        public void CallOnCameraModeChanged(CameraModes mode)
        {
            if (CameraModeChanged != null)
                CameraModeChanged(GetCameraMode(mode));
        }

        /// <summary>
        /// SHAKE maps to NonMatching. NONE and any value not listed map to None.
        /// </summary>
        private static CameraMode GetCameraMode(CameraModes mode)
        {
            switch (mode)
            {
                case CameraModes.BEAUTIFUL_BASE:
                    return CameraMode.Broken360;
                case CameraModes.BEAUTIFUL_NEAR:
                    return CameraMode.Near360;
                case CameraModes.BEAUTIFUL_EXTENDED:
                    return CameraMode.Far360;
                case CameraModes.HORIZONTAL:
                    return CameraMode.Horizontal;
                case CameraModes.VERTICAL:
                    return CameraMode.Vertical;
                case CameraModes.SHAKE:
                    return CameraMode.NonMatching;
                case CameraModes.NONE:
                default:
                    return CameraMode.None;
            }
        }

        public void CallOnCameraModeLimitReached(int limit)
        {
            // The limit is passed on unchanged.
            if (CameraModeLimitReached != null)
                CameraModeLimitReached(limit);
        }
    }
}
