/*
 * Turns a construction record into a scene object. It picks one model from the plan's model list
 * by mapping a level onto a visual stage, instantiates it at the construction's world position
 * turned by Position.Pitch around the vertical axis, and can add a UIControl and wrap it in a
 * ConstructionController. Model lists are loaded once per plan Id into a static cache shared by
 * all later calls. Stages either spread the plan's levels evenly over the models or, when the plan
 * lists visual changing levels, start at those levels. The build path also plays a building effect
 * chosen by the user's Fraction and passes on a callback.
 */
using System;
using System.Collections.Generic;
using CastleTypes;
using Lobby.Configs;
using Lobby.Controllers.Constructions.Animations;
using Lobby.Controllers.EditBrushes;
using Lobby.Controllers.FX;
using Lobby.Tools;
using Lobby.UI.InteractionInterfaces;
using ModelData;
using Unity.Components.DefaultUIWrappers;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Lobby.Controllers.Constructions.BuildingProcess
{
    public static class ConstructionsFactory
    {
        /// <summary>
        /// Model lists keyed by plan Id. Entries are added on first load and nothing here removes
        /// or refreshes them, so every later caller gets the same list object.
        /// </summary>
        private static Dictionary<int, List<GameObject>> _constructionsModels = new Dictionary<int, List<GameObject>>();

        /// <summary>
        /// Returns null when no object was instantiated; otherwise the object gets a UIControl,
        /// whose Create runs before the controller is built around it.
        /// </summary>
        public static ConstructionController Create(Construction unit, ConstructionsBrushesController brushesController, ComponentsAccessor accessor)
        {
            GameObject go = CreateObject(unit);
            if (go == null)
            {
                return null;
            }

            var control = go.AddComponent<UIControl>();
            control.Create();

            var controller = new ConstructionController(unit, control, brushesController, accessor);
            return controller;
        }

        /// <summary>
        /// Same as Create but returns only the control, without a ConstructionController.
        /// </summary>
        public static UIControl CreateControl(Construction unit)
        {
            GameObject go = CreateObject(unit);
            if (go == null)
            {
                return null;
            }

            var control = go.AddComponent<UIControl>();
            control.Create();

            return control;
        }

        /// <summary>
        /// Uses the given level directly instead of the construction's own Level, and ignores
        /// SupportVisualGradesChanging and Config.ShowVisualGrades.
        /// </summary>
        public static UIControl CreateControlInEditor(Construction unit, int level)
        {
            GameObject go = CreateObjectInEditor(unit, level);
            if (go == null)
            {
                return null;
            }

            var control = go.AddComponent<UIControl>();
            control.Create();

            return control;
        }

        /// <summary>
        /// The object comes from BuildObject, which also starts a build effect; when it returns
        /// null, as for a Fraction other than Red or Black, this returns null too.
        /// </summary>
        public static ConstructionController Build(Construction unit, ConstructionsBrushesController brushesController, ComponentsAccessor accessor,
            Action<GameObject> callback)
        {
            GameObject go = BuildObject(unit, callback);
            if (go == null)
            {
                return null;
            }

            var control = go.AddComponent<UIControl>();
            control.Create();

            var controller = new ConstructionController(unit, control, brushesController, accessor);
            return controller;
        }

        public static GameObject CreateObject(Construction unit)
        {
            Constructon plan = unit.GetPlan();
            GameObject prefab;

            // With visual grades supported and shown, the model is the stage for Level + 1;
            // otherwise it is the stage for level 0. For example, with 30 levels, 5 models and
            // Level 7, level 8 maps to stage 1.
            if (plan.SupportVisualGradesChanging && Config.ShowVisualGrades)
            {
                prefab = GetConstructionModel(unit);
            }
            else
            {
                prefab = GetConstructionModel(plan);
            }

            var worldPosition = unit.GetConstructionWorldPosition();
            prefab = prefab.GetClearConstrucionPrefab();

            // The as cast yields null when the instantiated object is not a GameObject; the
            // transform setup is then skipped and null is returned.
            var go = Object.Instantiate(prefab, worldPosition, Quaternion.identity) as GameObject;
            if (go != null)
            {

                go.transform.localScale = prefab.transform.lossyScale;
                // Only the Y angle is set, from Position.Pitch; x and z stay 0.
                go.transform.rotation = Quaternion.Euler(0, unit.Position.Pitch, 0);
            }

            return go;
        }

        public static GameObject CreateObjectInEditor(Construction unit, int level)
        {
            var worldPosition = unit.GetConstructionWorldPosition();
            GameObject prefab = GetConstructionModel(unit, level);
            prefab = prefab.GetClearConstrucionPrefab();

            var go = Object.Instantiate(prefab, worldPosition, Quaternion.identity) as GameObject;
            if (go != null)
            {

                go.transform.localScale = prefab.transform.lossyScale;
                go.transform.rotation = Quaternion.Euler(0, unit.Position.Pitch, 0);
            }

            return go;
        }

        /// <summary>
        /// Adds and creates a UIControl on the object from BuildObject and returns only the
        /// control.
        /// </summary>
        public static UIControl BuildObjectContol(Construction construction, Action<GameObject> callback)
        {
            GameObject go = BuildObject(construction, callback);
            var control = go.AddComponent<UIControl>();
            control.Create();
            return control;
        }

        public static GameObject BuildObject(Construction construction, Action<GameObject> callback)
        {
            var worldPosition = construction.GetConstructionWorldPosition();
            Constructon plan = construction.GetPlan();
            GameObject prefab;
            GameObject nextLevelPrefab = null;
            
            // With visual grades on, prefab is the stage for Level + 1 and nextLevelPrefab the
            // stage for level 0; with them off only the level 0 model is used and nextLevelPrefab
            // stays null.
            if (plan.SupportVisualGradesChanging && Config.ShowVisualGrades)
            {
                prefab = GetConstructionModel(construction);
                nextLevelPrefab = GetConstructionModel(plan);
            }
            else
            {
                prefab = GetConstructionModel(plan);
            }

            // Red users get their object from LobbyBuildingEffectController, which receives both
            // models only when nextLevelPrefab was set, plus the callback.
            if (Accessor.ActionManager.UserInfo.Fraction == PlayerFraction.Red)
            {
                if (nextLevelPrefab != null)
                {
                    return LobbyBuildingEffectController.Create(prefab, nextLevelPrefab, worldPosition, Quaternion.Euler(0, construction.Position.Pitch, 0), callback);
                }
                return LobbyBuildingEffectController.Create(prefab, worldPosition, Quaternion.Euler(0, construction.Position.Pitch, 0), callback);
            }

            // Black users get a plain instance placed, scaled and rotated like CreateObject, with
            // its animations reset to idle before EffectsManager plays the building effect and
            // receives the callback.
            if (Accessor.ActionManager.UserInfo.Fraction == PlayerFraction.Black)
            {
                GameObject go = Object.Instantiate(prefab) as GameObject;
                go.transform.position = worldPosition;
                go.transform.localScale = prefab.transform.lossyScale;
                go.transform.rotation = Quaternion.Euler(0, construction.Position.Pitch, 0);
                AnimationsSwitcher.ResetToIdle(go);
                Accessor.EffectsManager.PlayBuildingEffectB(go, callback);
                return go;
            }

            // Any other Fraction gets no object, and the callback is not handed on.
            return null;
        }

        public static GameObject GetConstructionModel(Construction construction)
        {
            Constructon plan = construction.GetPlan();
            List<GameObject> objects = LoadAllConstructionModels(plan);
            
            // The stage is looked up for Level + 1, not for the current Level.
            int nextLevel = construction.Level + 1;

            // The index is always in range: the list holds at least one model and the stage index
            // lies in 0..Count - 1.
            int graphicStageIndex = GetCurrentGraphicStageIndex(plan.Levels.Count, objects.Count, nextLevel, plan.VisualChangingLevels);
            return objects[graphicStageIndex];
        }

        public static GameObject GetConstructionModel(Construction construction, int level)
        {
            Constructon plan = construction.GetPlan();
            List<GameObject> objects = LoadAllConstructionModels(plan);

            int graphicStageIndex = GetCurrentGraphicStageIndex(plan.Levels.Count, objects.Count, level, plan.VisualChangingLevels);
            return objects[graphicStageIndex];
        }

        public static GameObject GetConstructionModel(Constructon plan)
        {
            List<GameObject> objects = LoadAllConstructionModels(plan);
            // Level 0, so the result depends only on the plan.
            int graphicStageIndex = GetCurrentGraphicStageIndex(plan.Levels.Count, objects.Count, 0, plan.VisualChangingLevels);
            return objects[graphicStageIndex];
        }

        public static int GetCurrentGraphicStageIndex(int totalLevels, int totalStages, int currentLevel)
        {
            return GetCurrentGraphicStageIndex(totalLevels, totalStages, currentLevel, null);
        }

        public static int GetCurrentGraphicStageIndex(int totalLevels, int totalStages, int currentLevel, List<int> predefinedLevels)
        {
            // Zero or negative counts and negative levels give 0; past this guard totalLevels and
            // totalStages are positive, so the divisions below never divide by zero.
            if (totalLevels <= 0 || totalStages <= 0 || currentLevel < 0)
            {
                return 0; // not posible data
            }

            // A non-empty list replaces the formula: each entry is a level where the next stage
            // starts, and totalLevels plays no part in this branch.
            if (predefinedLevels != null && predefinedLevels.Count > 0)
            {
                // The caller's list is changed in place: 0 is added if missing and the list is
                // sorted ascending, so level 0 maps to index 0 and the changes stay in the plan's
                // VisualChangingLevels for later calls.
                if (!predefinedLevels.Contains(0))
                {
                    predefinedLevels.Add(0);
                }
                predefinedLevels.Sort((int a, int b) => a - b);

                // The result is the index of the last sorted entry not above currentLevel; for {
                // 0, 5, 10, 13 } and level 12 that is index 2.
                int index = 0;
                for (int i = 0; i < predefinedLevels.Count; i++)
                {
                    if (currentLevel >= predefinedLevels[i])
                    {
                        index = i;
                    }
                }
                // Clamping keeps the index within the models when the list has more entries than
                // stages: { 0, 5, 10, 13 } with 2 stages and level 30 gives 3, clamped to 1.
                return Mathf.Clamp(index, 0, totalStages - 1);
            }
            else
            {
                if (currentLevel >= totalLevels)
                {
                    return totalStages - 1;
                }
                // One stage means index 0 for every level below the total.
                if (totalStages == 1)
                {
                    return 0;
                }
                // Levels are split into totalStages - 1 equal spans, so the last stage is reached
                // only through the totalLevels branch above. Here totalStages is at least 2, since
                // 1 returned above and lower values were rejected at the start.
                double stagesDef = (double)totalStages;
                if (totalStages > 1)
                {
                    stagesDef = (double)totalStages - 1;
                }
                // The stage is currentLevel divided by the span length, floored: 30 levels and 5
                // stages give spans of 7.5, so level 24 gives 3.2 and stage 3.
                double upperBound = (double)totalLevels / stagesDef;
                int currentStage = (int)System.Math.Floor(currentLevel / upperBound); ;
                return currentStage;
            }

        }
        /// <summary>
        /// Uses the current Level, unlike GetConstructionModel(Construction) and
        /// IsVisualGradeChangingLevel(Construction), which use Level + 1.
        /// </summary>
        public static int GetCurrentGraphicStageIndex(Construction construction)
        {
            Constructon plan = construction.GetPlan();
            List<GameObject> objects = LoadAllConstructionModels(plan);
            int totalStages = objects.Count;
            int currentLevel = construction.Level;
            return GetCurrentGraphicStageIndex(plan.Levels.Count, totalStages, currentLevel, plan.VisualChangingLevels);
        }

        public static bool IsVisualGradeChangingLevel(Construction construction)
        {
            Constructon plan = construction.GetPlan();
            List<GameObject> objects = LoadAllConstructionModels(plan);
            
            // Reports whether reaching Level + 1 switches to another model.
            int nextLevel = construction.Level + 1;
            return IsVisualGradeChangingLevel(plan.Levels.Count, objects.Count, nextLevel, plan.VisualChangingLevels);
        }

        public static bool IsVisualGradeChangingLevel(Construction construction, int level)
        {
            Constructon plan = construction.GetPlan();
            List<GameObject> objects = LoadAllConstructionModels(plan);
            return IsVisualGradeChangingLevel(plan.Levels.Count, objects.Count, level, plan.VisualChangingLevels);
        }

        public static bool IsVisualGradeChangingLevel(int totalLevels, int totalVisualGrades, int level)
        {
            return IsVisualGradeChangingLevel(totalLevels, totalVisualGrades, level, null);
        }

        public static bool IsVisualGradeChangingLevel(int totalLevels, int totalVisualGrades, int level, List<int> predefinedLevels)
        {
            // Level 0 counts as a change whatever the stage data.
            if (level == 0) {
                return true;
            }
            // Both calls get the same predefined list, which the first call has already completed
            // with 0 and sorted.
            int currentStage = GetCurrentGraphicStageIndex(totalLevels, totalVisualGrades, level - 1, predefinedLevels);
            int newStage = GetCurrentGraphicStageIndex(totalLevels, totalVisualGrades, level, predefinedLevels);
            return currentStage != newStage;
        }

        private static List<GameObject> LoadAllConstructionModels(Constructon construction)
        {
            List<GameObject> constructions = new List<GameObject>();
            // On a miss TryGetValue sets the out value to null, replacing the list created above,
            // so a new list is made before loading.
            if (!_constructionsModels.TryGetValue(((CastleDB_BaseItem)construction).Id, out constructions))
            {
                constructions = new List<GameObject>();
                // Models load only when ModelsPath is set; a missing path or an empty load leaves
                // the list empty until the dummy below is added, so every cached list holds at
                // least one object.
                if (!string.IsNullOrEmpty(construction.ModelsPath))
                {
                    constructions = Utils.LoadAllObjects<GameObject>(construction.ModelsPath);
                }

                // missing models are replaced by a dummy for debug purposes
                if (constructions.Count == 0)
                {
                    constructions.Add(Utils.LoadDummyModel());
                }

                // Cached even when it holds only the dummy, so loading is not retried for this Id.
                _constructionsModels.Add(((CastleDB_BaseItem)construction).Id, constructions);
            }

            return constructions;
        }

        private static int GetConstructionsPrefabStadiesCount(Constructon construction)
        {
            // At least 1, since empty lists get the dummy model.
            return LoadAllConstructionModels(construction).Count;
        }

        private static int GetConstructionsPrefabStadiesCount(Construction construction)
        {
            return GetConstructionsPrefabStadiesCount(construction.GetPlan());
        }
    }
}
