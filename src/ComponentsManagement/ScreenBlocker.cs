using System;
using UnityEngine;
using Lobby.UI;
using CydeRa;


namespace ComponentsManagement {
internal class ScreenBlocker : ILoadingScreen {
        /// <summary>
        /// ChangeLoadingStatus stores text here, and OnUpdateLoadingStatus, handed to its
        /// constructor, reads it back to put it on screen.
        /// </summary>
        private readonly Lobby.UI.EntranceWindows.LoadingStatus _loadingStatus;
        /// <summary>
        /// Each of these fields is null until its Show method succeeds, so a second Show call
        /// reuses the existing instance instead of creating another.
        /// </summary>
        private GameObject _loadingStatusObject;
        private GameObject _backgroundContainer;
        private GameObject _bottomCopyrightAndLogo;
        private GameObject _primeWorldLogotipContainer;

        private const string BACKGROUND_CONTAINER_PATH = "Prefabs/UI/Background";
        private const string LOADING_STATUS_PATH = "Prefabs/UI/LoadingStatus";
        private const string COPYRIGHT_AND_LOGOTIPS_CONTAINER_PATH = "Prefabs/UI/LoadingLogotips";
        private const string PRIMEWORLD_LOGOTIP_PATH = "Prefabs/UI/PrimeWorldLogo";

        public ScreenBlocker() {
            _loadingStatus = new Lobby.UI.EntranceWindows.LoadingStatus(OnUpdateLoadingStatus);
        }

        public void HideLoadingScreen() {
            HideBackground();
            HidePrimeWorldLogotip();
            HideBottomCopyrightAndLogo();
            
            HideLoadingStatus();
        }

        public void ShowBackground() {
            if (_backgroundContainer == null) {
                // The "as GameObject" cast yields null both when nothing exists at the path and
                // when the asset is not a GameObject, and both cases go to the assert.
                var prefub = Resources.Load(BACKGROUND_CONTAINER_PATH) as GameObject;
                if (prefub != null) {
                    _backgroundContainer = UnityEngine.Object.Instantiate(prefub, prefub.transform.position, prefub.transform.rotation) as GameObject;
                    UnityEngine.Object.DontDestroyOnLoad(_backgroundContainer);
                } else {
                    CLI.DataAssert("{0} prefab not found or cannot cast to GameObject. Check BackgroundContainer prefab manualy or check load path.", BACKGROUND_CONTAINER_PATH);
                }
            }
        }

        public void ChangeLoadingStatus(string status) {
            _loadingStatus.StatusText = status;
        }

        public void ShowLoadingScreen() {
            // Background is created first and the status text last.
            ShowBackground();
            ShowPrimeWorldLogotip();
            ShowBottomCopyrightAndLogo();
            ShowLoadingStatus();
        }

        public void HideBottomCopyrightAndLogo() {
            if (_bottomCopyrightAndLogo != null) {
                UnityEngine.Object.Destroy(_bottomCopyrightAndLogo);
            }
        }

        public void ShowBottomCopyrightAndLogo() {
            // LoadPrefab returns the current object when one exists, so assigning its result back
            // keeps the field unchanged on repeat calls.
            _bottomCopyrightAndLogo = LoadPrefab(_bottomCopyrightAndLogo, COPYRIGHT_AND_LOGOTIPS_CONTAINER_PATH);
        }

        /// <summary>
        /// Returns container untouched when it is non-null; otherwise returns a fresh instance, or
        /// null after an assert if loading fails.
        /// </summary>
        private GameObject LoadPrefab(GameObject container, string prefab_path) {
            if (container == null) {
                var prefub = Resources.Load(prefab_path) as GameObject;
                if (prefub != null) {
                    container = UnityEngine.Object.Instantiate(prefub, prefub.transform.position, prefub.transform.rotation) as GameObject;
                    UnityEngine.Object.DontDestroyOnLoad(container);
                } else {
                    CLI.DataAssert("{0} prefab not found or cannot cast to GameObject. Check prefab manualy or check load path.", prefab_path);
                }
            }
            return container;
        }

        private void ShowPrimeWorldLogotip() {
            _primeWorldLogotipContainer = LoadPrefab(_primeWorldLogotipContainer, PRIMEWORLD_LOGOTIP_PATH);
        }

        private void ShowLoadingStatus() {
            _loadingStatusObject = LoadPrefab(_loadingStatusObject, LOADING_STATUS_PATH);
        }

        private void HidePrimeWorldLogotip() {
            if (_primeWorldLogotipContainer != null) {
                UnityEngine.Object.Destroy(_primeWorldLogotipContainer);
            }
        }

        private void HideLoadingStatus() {
            if (_loadingStatusObject != null) {
                UnityEngine.Object.Destroy(_loadingStatusObject);
                // Clearing the field lets the next ShowLoadingStatus create a new status object.
                _loadingStatusObject = null;
            }
        }

        private void HideBackground() {
            if (_backgroundContainer != null) {
                UnityEngine.Object.Destroy(_backgroundContainer);
                _backgroundContainer = null;
            }
        }

        /// <summary>
        /// Does nothing while no status object exists, so text set before the screen is shown is
        /// not displayed by this call. The status prefab must carry a GUIText component for this
        /// assignment to work.
        /// </summary>
        private void OnUpdateLoadingStatus() {
            if (_loadingStatusObject != null) {
                _loadingStatusObject.GetComponent<GUIText>().text = _loadingStatus.StatusText;
                CLI.Debug("Loading status change to '{0}'", _loadingStatus.StatusText);
            }
        }
    }
}
