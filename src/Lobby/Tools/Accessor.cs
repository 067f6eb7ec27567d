/*
 * A static locator for services. Some services are held in static fields that other code assigns
 * and reads back. Scene objects are looked up anew on every read, either by tag through
 * GameObject.FindGameObjectWithTag or through the ComponentsKeeper on the SystemObjects object.
 * Scene readiness is signalled by calling OnSceneLoaded, which sets IsSceneLoaded and raises
 * SceneLoaded. The HTTP socket component is the one lookup result that is cached. A setter-backed
 * property reads null until something assigns it.
 */
using System;
using Lobby.Controllers;
using Lobby.Controllers.Constructions;
using Lobby.Controllers.DummyControllers.CustomControllers;
using Lobby.Controllers.DummyControllers.MapControllers;
using Lobby.GameServer;
using Lobby.Serialize;
using Unity.Components.SoundsManager.Chains;
using Lobby.UI;
using Lobby.UI.Constructions.View;
using Lobby.UI.InteractionInterfaces;
using CydeRa.Listeners;
using UnityEngine;
using Lobby.ComponentsManagement;
using System.Threading;

namespace Lobby.Tools
{
    /// <summary>
    /// accessor is created to have a locator
    /// of other managers. It is better 
    /// way then referring to scene objects.
    /// </summary>
    public static class Accessor
    {
        /// <summary>
        /// Fires on each OnSceneLoaded call. A handler subscribed after the call misses it, so late
        /// code can check IsSceneLoaded instead.
        /// </summary>
        public static event Action SceneLoaded;

        /// <summary>
        /// Once set, this stays true; nothing in this class sets it back to false.
        /// </summary>
        public static bool IsSceneLoaded { get; private set; }

        /// <summary>
        /// The flag is set before the event fires, so handlers that read IsSceneLoaded already see
        /// true. The null check skips raising the event when no one has subscribed.
        /// </summary>
        public static void OnSceneLoaded()
        {
            IsSceneLoaded = true;
            if (SceneLoaded != null)
                SceneLoaded();
        }

        private static ActionManager _actionManager;
        public static ActionManager ActionManager
        {
            get { return _actionManager; }
            set { _actionManager = value; }
        }

        #region tools

        private static ComponentsAccessor _componentsAccessor;
        public static ComponentsAccessor ComponentsAccessor
        {
            get { return _componentsAccessor; }
            set { _componentsAccessor = value; }
        }

        private static SoundsChain _soundsChain;
        public static SoundsChain SoundsChain
        {
            get { return _soundsChain; }
            set { _soundsChain = value; }
        }

        private static IBuildView _buildViewn;
        public static IBuildView BuildView
        {
            get { return _buildViewn; }
            set { _buildViewn = value; }
        }

        /// <summary>
        /// Returns whatever was assigned. Timer below instead fetches the UnityTimer component from
        /// the object tagged Tools on each read, so the two can refer to different instances.
        /// </summary>
        private static UnityTimer _unityTimer;
        public static UnityTimer UnityTimer
        {
            get { return _unityTimer; }
            set { _unityTimer = value; }
        }

        private static ConsoleUnityUI _consoleUI;
        public static ConsoleUnityUI ConsoleUI
        {
            get { return _consoleUI; }
            set { _consoleUI = value; }
        }
        #endregion

        #region scene objects references

        /// <summary>
        /// The properties in this region query the scene on each read and cache nothing. When no
        /// object carries a tag, the find returns null, and any chained GetComponent call then
        /// throws a NullReferenceException.
        /// </summary>
        public static GameObject SystemObjects
        {
            get { return GameObject.FindGameObjectWithTag("SystemObjects"); }
        }

        public static AudioSource MainAudioSource
        {
            // Reads the AudioSource on Camera.mainCamera; this gives null if that camera has none.
            get { return Camera.mainCamera.GetComponent<AudioSource>(); }
        }

        public static BrushesFactory BrushesFactory
        {
            get { return GameObject.FindGameObjectWithTag("Factories").GetComponent<BrushesFactory>(); }
        }

        public static ObjectPlacer ObjectPlacer
        {
            get { return GameObject.FindGameObjectWithTag("ObjectPlacer").GetComponent<ObjectPlacer>(); }
        }

        public static ScenesManager ScenesManager
        {
            get { return GameObject.FindGameObjectWithTag("ScenesManager").GetComponent<ScenesManager>(); }
        }

        public static CameraModeSwitcher CameraSwitcher
        {
            // Both this and MainCamera search for the object tagged MainCamera and then read a
            // different component from it.
            get { return GameObject.FindGameObjectWithTag("MainCamera").GetComponent<CameraModeSwitcher>(); }
        }

        public static Camera MainCamera
        {
            get { return GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>(); }
        }

        public static CustomInput CInput
        {
            get { return GameObject.FindGameObjectWithTag("Tools").GetComponent<CustomInput>(); }
        }

        public static UnityTimer Timer
        {
            get { return GameObject.FindGameObjectWithTag("Tools").GetComponent<UnityTimer>(); }
        }

        public static EffectsManager EffectsManager
        {
            get { return GameObject.FindGameObjectWithTag("EffectsManager").GetComponent<EffectsManager>(); }
        }

        public static TalentsRollLogger TalentsRollLogger { get; set; }

        public static SceneEvents SceneEvents
        {
            // Reads and writes go through the ComponentsKeeper on the SystemObjects object. The
            // value lives on that scene component, not in this class, and goes away with that
            // object.
            get { return GameObject.FindGameObjectWithTag("SystemObjects").GetComponent<ComponentsKeeper>().SceneEvents; }
            set
            {
                GameObject.FindGameObjectWithTag("SystemObjects").GetComponent<ComponentsKeeper>().SceneEvents = value;
            }
        }

        public static CustomToolsController CustomToolsController
        {
            get { return GameObject.FindGameObjectWithTag("SystemObjects").GetComponent<ComponentsKeeper>().CustomToolsController; }
            set
            {
                GameObject.FindGameObjectWithTag("SystemObjects").GetComponent<ComponentsKeeper>().CustomToolsController = value;
            }
        }

        public static UIControllersHolder UIControllersHolder
        {
            get { return GameObject.FindGameObjectWithTag("SystemObjects").GetComponent<ComponentsKeeper>().UIControllersHolder; }
            set
            {
                GameObject.FindGameObjectWithTag("SystemObjects").GetComponent<ComponentsKeeper>().UIControllersHolder = value;
            }
        }

        public static ControllersHolder ControllersHolder
        {
            get { return GameObject.FindGameObjectWithTag("SystemObjects").GetComponent<ComponentsKeeper>().ControllersHolder; }
            set
            {
                GameObject.FindGameObjectWithTag("SystemObjects").GetComponent<ComponentsKeeper>().ControllersHolder = value;
            }
        }

        public static MapController MapController
        {
            // This goes one level deeper through ControllersHolder, so it throws if
            // ControllersHolder has not been assigned on the ComponentsKeeper.
            get { return GameObject.FindGameObjectWithTag("SystemObjects").GetComponent<ComponentsKeeper>().ControllersHolder.MapController; }
        }

        /// <summary>
        /// The building lookups return the tagged GameObject itself, or null when no object carries
        /// the tag.
        /// </summary>
        public static GameObject HeroesAcademy
        {
            get
            {
                return GameObject.FindGameObjectWithTag("HeroesAcademy");
            }
        }

        public static GameObject Castle
        {
            get
            {
                return GameObject.FindGameObjectWithTag("Castle");
            }
        }

        public static GameObject BathhouseA
        {
            get
            {
                return GameObject.FindGameObjectWithTag("BathhouseA");
            }
        }

        public static GameObject BathhouseB
        {
            get
            {
                return GameObject.FindGameObjectWithTag("BathhouseB");
            }
        }

        public static GameObject TestBuilding
        {
            get
            {
                return GameObject.FindGameObjectWithTag("TestBuilding");
            }
        }
        #endregion
        /// <summary>
        /// Read-only; no member of this class changes it.
        /// </summary>
        private static string _dummyModelPath = "Prefabs/Dummy";
        public static string DummyModelPath
        {
            get { return _dummyModelPath; }
        }

        private static IConfigLoader _configLoader;
        public static IConfigLoader ConfigLoaderImplementation
        {
            get { return _configLoader; }
            set { _configLoader = value; }
        }

        public static GameObject Gate
        {
            get
            {
                return GameObject.FindGameObjectWithTag("Gate");
            }
        }

        private static HTTPSocketComponent _httpSocketComponent;
        public static HTTPSocketComponent HttpSocketComponent
        {
            get
            {
                // While nothing is cached, looks up the object named HTTPSocket by name. A failed
                // lookup leaves the field null, so the next read searches again. Unity's == treats
                // a destroyed component as null, so a destroyed cached component also triggers a
                // fresh search.
                if (_httpSocketComponent == null)
                {
                    var _httpSocketObject = GameObject.Find("HTTPSocket");
                    if (_httpSocketObject != null)
                        _httpSocketComponent = _httpSocketObject.GetComponent<HTTPSocketComponent>();
                }
                return _httpSocketComponent;
            }
        }
    }
}
