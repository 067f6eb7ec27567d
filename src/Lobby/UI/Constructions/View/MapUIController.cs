/*
 * Links the territory map to scene visuals. On construction it subscribes to expansion events and,
 * in debug builds, hooks hotkeys that toggle a MapSectionsView on the main camera. If the lord
 * already has a nonzero expansion level, it swaps the tagged extension object for that level's
 * prefab. Later expansions play an effect for the new grade. Destroy removes both subscriptions
 * and the overlay.
 */
using System.Collections.Generic;

using CydeRa;
using Lobby.UI.InteractionInterfaces;
using Lobby.Tools;
using Lobby.Configs;


using UnityEngine;

namespace Lobby.UI.Constructions.View
{
    public class MapUIController
    {
        private const string TerritoryExtensionObjectTag = "CastleTerritoryExtension";

        private ComponentsAccessor _accessor;
        private TerritoryMap _territoryMap;
        private MapSectionsView _sectionsView;
        /// <summary>
        /// Prefab path formats per expansion level, with {0} filled by the user's fraction; only
        /// levels 0 to 2 have entries, and the constructor never uses level 0.
        /// </summary>
        private Dictionary<int, string> _gradesPrefabs = new Dictionary<int, string>()
                                                        {
                                                            { 0, "Prefabs/Extension{0}/Ex_0" },
                                                            { 1, "Prefabs/Extension{0}/Ex_1" },
                                                            { 2, "Prefabs/Extension{0}/Ex_2" }
                                                        };
        
        public MapUIController(ComponentsAccessor accessor)
        {
            this._accessor = accessor;
            this._territoryMap = Accessor.MapController.TerritoryMap;
            this._territoryMap.MapExpandedEvent += OnTerritoryMapExpanded;

            // hotkeys for map 
            if (CLI.IsDebugVersion())
                Accessor.CInput.KeyDownEvent += HotKeyEventHandler;

            // Level 0 leaves the scene as it is. An unknown level asserts and returns without
            // replacing anything, after both subscriptions have already been made.
            if (this._accessor.ModelData.LordInfo.LevelOfExpansion != 0)
            {
                if (!this._gradesPrefabs.ContainsKey(this._accessor.ModelData.LordInfo.LevelOfExpansion))
                {
                    CLI.DataAssert("Prefab for '{0}' grade expansion was not setted. Check that prefab exist and declared in editor for right expansion index.", this._accessor.ModelData.LordInfo.LevelOfExpansion);
                    return;
                }
                // DestroyImmediate removes the old extension object at once instead of at the end
                // of the frame, before its replacement is instantiated.
                GameObject oldExpandedPrefabObject = GameObject.FindGameObjectWithTag(MapUIController.TerritoryExtensionObjectTag);
                GameObject.DestroyImmediate(oldExpandedPrefabObject);

                // Example: level 2 with fraction 1 loads "Prefabs/Extension1/Ex_2".
                GameObject expandExtensionPrefab = Resources.Load(string.Format(this._gradesPrefabs[this._accessor.ModelData.LordInfo.LevelOfExpansion], this._accessor.UserInfo.Fraction)) as GameObject;
                GameObject.Instantiate(expandExtensionPrefab);
            }
        }

        /// <summary>
        /// A grade above sender.MaxGrade only logs a warning and plays no effect.
        /// </summary>
        public void OnTerritoryMapExpanded(TerritoryMap sender, int actualGrade)
        {
            CLI.Debug("Map was succesfully expanded to grade {0}/{1}", actualGrade, sender.MaxGrade);
            if (actualGrade > sender.MaxGrade)
            {
                CLI.Warning("Can't play expansion effect for grade '{0}/{1}' because it more than max defined.", actualGrade, sender.MaxGrade);
                return;
            }

            Accessor.EffectsManager.PlayExpansionEffect(actualGrade);
        }

        /// <summary>
        /// Toggling needs both the ShowGrid key and Config.ShowGrid, and a second press destroys
        /// the overlay. The mode keys act only while an overlay exists and only when the mode would
        /// change, so pressing one again logs nothing.
        /// </summary>
        private void HotKeyEventHandler(KeyCode code)
        {
            if (HotKeysConfig.ShowGrid == code && Config.ShowGrid)
            {
                if (_sectionsView != null)
                {
                    GameObject.Destroy(_sectionsView);
                    CLI.Debug("Sections drawing disabled");
                }
                else
                {
                    _sectionsView = Camera.mainCamera.gameObject.AddComponent<MapSectionsView>();
                    _sectionsView.Initialize(this._territoryMap);
                    CLI.Debug("Sections drawing enabled");
                }
            }

            if (_sectionsView != null)
            {
                if (HotKeysConfig.ShowGridAll == code && _sectionsView.ViewType != MapSectionsView.ViewTypes.ALL)
                {
                    _sectionsView.ViewType = MapSectionsView.ViewTypes.ALL;
                    CLI.Debug("Sections drawing mode : All");
                }

                if (HotKeysConfig.ShowGridBuildings == code && _sectionsView.ViewType != MapSectionsView.ViewTypes.BUILDINGS_OPEN)
                {
                    _sectionsView.ViewType = MapSectionsView.ViewTypes.BUILDINGS_OPEN;
                    CLI.Debug("Sections drawing mode : Buildings (empty sections)");
                }

                if (HotKeysConfig.ShowGridDecorations == code && _sectionsView.ViewType != MapSectionsView.ViewTypes.DECORATIONS_OPEN)
                {
                    _sectionsView.ViewType = MapSectionsView.ViewTypes.DECORATIONS_OPEN;
                    CLI.Debug("Sections drawing mode : Decorations (empty sections)");
                }
            }
        }

        private void Destroy()
        {
            // Undoes the two subscriptions made in the constructor.
            this._territoryMap.MapExpandedEvent -= OnTerritoryMapExpanded;
            Accessor.CInput.KeyDownEvent -= HotKeyEventHandler;
            // Removes only the overlay component, if one exists; the camera object stays.
            if (this._sectionsView != null)
                GameObject.Destroy(this._sectionsView);
            this._sectionsView = null;
        }

    }
}
