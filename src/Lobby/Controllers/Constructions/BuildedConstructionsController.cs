/*
 * Keeps one ConstructionController for each placeable building in the model and keeps their click
 * handling in step with the camera and the build mode. The constructor builds controllers for the
 * current buildings, moves those that cannot be placed into the pocket, and wires mouse-up
 * handlers on the academy, gate and castle scene objects. After that, model add and remove events
 * create or destroy controllers. A shared flag, _commonState, is the master switch for clicking;
 * camera changes and callers set it through SetControlsActive or TryToSetControlsActive, which
 * push it to every controller and static control. Decorations take clicks only while the brushes
 * controller is in a build mode other than NONE or DRAW.
 */
using System.Collections.Generic;
using Lobby.Tools;
using Lobby.Controllers.Constructions.BuildingProcess;
using Lobby.Controllers.EditBrushes;
using Lobby.UI.InteractionInterfaces;
using ModelData;
using ModelData.Influence2Logic;
using CastleTypes;
using Lobby.Model;
using CydeRa;
using Unity.Components.DefaultUIWrappers;

namespace Lobby.Controllers.Constructions
{
    public class BuildedConstructionsController
    {
        #region fields

        /// <summary>
        /// Controllers for the buildings currently on the map; GetController and both removal
        /// handlers search this list linearly by construction reference.
        /// </summary>
        private readonly List<ConstructionController> _controls = new List<ConstructionController>();

        /// <summary>
        /// UIControls added to the academy, gate and castle objects; they take _commonState as is,
        /// with no decoration rule.
        /// </summary>
        private List<UIControl> _staticUIControls = new List<UIControl>();

        private readonly ComponentsAccessor _accessor;
        private readonly ModelData.ModelData _modelData;

        /// <summary>
        /// Master flag for whether constructions react to clicks; it starts true, so controllers
        /// made in the constructor begin enabled.
        /// </summary>
        private bool _commonState = true;

        #endregion

        #region constructors

        public BuildedConstructionsController(ComponentsAccessor accessor)
        {
            _accessor = accessor;

            _modelData = _accessor.ModelData;

            // Handlers are attached before the initial loop; the loop below covers the buildings
            // that already exist.
            _modelData.Buildings.OnAddEvent += OnConstructionAdded;
            _modelData.Buildings.OnRemoveEvent += OnConstructionRemoved;

            Accessor.CameraSwitcher.OnCameraModeChanged += OnCameraModeChanged;

            CLI.Debug("Initializing builded {0} constructions...", _modelData.Buildings.Count);

            // Buildings that fail CanBePlaced are collected here and moved to the pocket only
            // after the loop, not while Buildings is being enumerated.
            var construsctionsToBePlacedOnFilder = new List<Construction>();

            // Entries are skipped with an assert when they are null, when their plan is missing,
            // or when static data has no Constructon for their PersistentId; none of these gets a
            // controller or is moved to the pocket.
            foreach (var item in _modelData.Buildings)
            {
                if (item == null)
                {
                    CLI.DataAssert("ModelData.Buildings contains null construction");
                    continue;
                }

                var plan = item.GetPlan();

                if (plan == null)
                {
                    CLI.DataAssert("ModelData.Buildings contains construction with palnId {0}. But it was not found in StaticData. Check that using latest version of static data.", item.PersistentId);
                    continue;
                }

                CLI.Debug("Building construction with id '{0}' '{1}'...", item.Id, item.GetPlan().Caption);

                var construction = StaticDataCache.Get<Constructon>(item.PersistentId);

                if (construction == null)
                {
                    CLI.Assert("Construction {0} can not find in Constructions StaticData", item.PersistentId);
                    continue;
                }

                if (!item.CanBePlaced())
                {
                    construsctionsToBePlacedOnFilder.Add(item);
                    continue;
                }

                var control = ConstructionsFactory.Create(item, Accessor.ControllersHolder.ConstructionsBrushesController, _accessor);

                // The controller starts with the shared state, but a decoration is then switched
                // off regardless, which matches GetControlActivity while no build mode is active.
                control.UIControl.enabled = _commonState;

                _controls.Add(control);

                if (item.IsDecoration())
                {
                    control.UIControl.enabled = false;
                }
            }

            foreach (var construction in construsctionsToBePlacedOnFilder)
            {
                Accessor.ActionManager.MoveToPocket(construction);
            }

            #region HeroesAcademy && Gate controll

            // The academy, gate and castle are scene objects rather than model buildings, so they get
            // their own UIControl and their clicks go to StaticConstructionClicked.
            if (Accessor.HeroesAcademy != null)
            {
                var control = Accessor.HeroesAcademy.AddComponent<UIControl>();
                UIMarkerHighlighter.Create(control);

                control.MouseUpEvent += (UIControl sender, Flash.MouseButton mb) =>
                {
                    Accessor.ControllersHolder.ConstructionsBrushesController.StaticConstructionClicked(StaticConstructionType.ACADEMY, sender, mb);
                };

                _staticUIControls.Add(control);
            }

            if (Accessor.Gate != null)
            {
                var control = Accessor.Gate.AddComponent<UIControl>();
                UIMarkerHighlighter.Create(control);

                control.MouseUpEvent += (UIControl sender, Flash.MouseButton mb) =>
                {
                    Accessor.ControllersHolder.ConstructionsBrushesController.StaticConstructionClicked(StaticConstructionType.GATE, sender, mb);
                };

                _staticUIControls.Add(control);
            }

            if (Accessor.Castle != null)
            {
                var control = Accessor.Castle.AddComponent<UIControl>();
                UIMarkerHighlighter.Create(control);

                control.MouseUpEvent += (UIControl sender, Flash.MouseButton mb) =>
                {
                    Accessor.ControllersHolder.ConstructionsBrushesController.StaticConstructionClicked(StaticConstructionType.CASTLE, sender, mb);
                };

                _staticUIControls.Add(control);
            }

            #endregion
        }

        #endregion

        #region properties

        public bool IsControlsEnabled
        {
            get
            {
                return _commonState;
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Camera modes UNKNOWN, BEAUTIFUL_EXTENDED and BEAUTIFUL_NEAR switch all clicking off; any
        /// other mode switches it on, replacing whatever a caller last set.
        /// </summary>
        private void OnCameraModeChanged(CameraModes mode)
        {
            if (mode == CameraModes.UNKNOWN || mode == CameraModes.BEAUTIFUL_EXTENDED || mode == CameraModes.BEAUTIFUL_NEAR)
            {
                SetControlsActive(false);
            }
            else
            {
                SetControlsActive(true);
            }
        }

        /// <summary>
        /// Non-decorations simply follow _commonState. A decoration also needs a build mode other
        /// than NONE and DRAW: for example, a decoration while CurrentMode is DRAW gets false even
        /// when _commonState is true.
        /// </summary>
        public bool GetControlActivity(Construction unit)
        {
            if (unit.IsDecoration())
            {
                var state = Accessor.ControllersHolder.ConstructionsBrushesController.CurrentMode != BuildMode.NONE &&
                    Accessor.ControllersHolder.ConstructionsBrushesController.CurrentMode != BuildMode.DRAW;

                if (!state)
                {
                    return false;
                }
            }

            return _commonState;
        }

        /// <summary>
        /// Works like SetControlsActive, except that the requested state is ignored while the
        /// active camera is one of the three modes that disable clicking; in those modes
        /// _commonState becomes false. Controllers whose UIIsActive is false keep their current
        /// enabled value.
        /// </summary>
        public void TryToSetControlsActive(bool state)
        {
            var cameraMode = Accessor.CameraSwitcher.ActiveMode;

            if (cameraMode == CameraModes.UNKNOWN || cameraMode == CameraModes.BEAUTIFUL_EXTENDED  || cameraMode == CameraModes.BEAUTIFUL_NEAR)
            {
                _commonState = false;
            }
            else
            {
                _commonState = state;
            }

            foreach (var control in _controls)
            {
                // #bug 13849
                if (control != null && control.UIControl != null && control.UIIsActive)
                {
                    //чтобы при восстановлении интерфейса постройки, которые нельзя кликать(декорация без грида) не становились активны
                    control.UIControl.enabled = GetControlActivity(control.Construction);
                }
            }

            foreach (UIControl control in _staticUIControls)
            {
                control.enabled = _commonState;
            }
        }

        /// <summary>
        /// Sets _commonState without looking at the camera mode, then applies it. Each controller
        /// with a live UIControl and UIIsActive gets the result of GetControlActivity, and each
        /// static control gets the flag directly.
        /// </summary>
        public void SetControlsActive(bool state)
        {
            _commonState = state;

            foreach (var control in _controls)
            {
                // #bug 13849
                if (control != null && control.UIControl != null && control.UIIsActive)
                {
                    //чтобы при восстановлении интерфейса постройки, которые нельзя кликать(декорация без грида) не становились активны
                    control.UIControl.enabled = GetControlActivity(control.Construction);
                }
            }

            foreach (var control in _staticUIControls)
            {
                control.enabled = _commonState;
            }
        }

        /// <summary>
        /// Compares by reference and returns the first match, or null when the construction has no
        /// controller, such as one that was skipped or pocketed at start.
        /// </summary>
        public ConstructionController GetController(Construction construction)
        {
            foreach (var controller in _controls)
            {
                if (controller.Construction == construction)
                {
                    return controller;
                }
            }

            return null;
        }

        #region modeldata subscriptions

        /// <summary>
        /// A new building that cannot be placed goes straight to the pocket, with no sound and no
        /// controller. Any other building plays the UI sound and gets a controller that is
        /// constructed directly and enabled from _commonState alone.
        /// </summary>
        private void OnConstructionAdded(ModelData.BasicTypes.Set<Construction> keeper, Construction item)
        {
            if (item != null)
            {
                if (!item.CanBePlaced())
                {
                    Accessor.ActionManager.MoveToPocket(item);
                    return;
                }

                Unity.Components.SoundsManager.Sound.PlayUI("UiOpenBig");

                var control = new ConstructionController(item, Accessor.ControllersHolder.ConstructionsBrushesController, _accessor);

                control.UIControl.enabled = _commonState;

                _controls.Add(control);
            }
        }

        /// <summary>
        /// If several controllers share the item, the last match is the one that is removed and
        /// destroyed; when nothing matches, the list is left untouched.
        /// </summary>
        private void OnConstructionMovedToPocket(Construction item)
        {
            if (item != null)
            {
                ConstructionController controller = null;

                foreach (var control in _controls)
                {
                    if (control.Construction == item)
                    {
                        controller = control;
                    }
                }

                if (_controls.Contains(controller))
                {
                     _controls.Remove(controller);
                }

                if (controller != null)
                {
                     controller.Destroy();
                }
            }
        }

        /// <summary>
        /// A building leaving Buildings counts as a pocket move when the pocket already holds it.
        /// Either path then removes and destroys the item's controller in the same way.
        /// </summary>
        private void OnConstructionRemoved(ModelData.BasicTypes.Set<Construction> keeper, Construction item)
        {
            if (_modelData.Pocket.Contains(item))
            {
                OnConstructionMovedToPocket(item);
                return;
            }

            if (item != null)
            {
                ConstructionController controller = null;

                foreach (var control in _controls)
                {
                    if (control.Construction == item)
                    {
                        controller = control;
                    }
                }

                if (_controls.Contains(controller))
                {
                     _controls.Remove(controller);
                }

                if (controller != null)
                {
                     controller.Destroy();
                }
            }
        }

        #endregion

        #endregion
    }
}
