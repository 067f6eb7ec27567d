/*
 * Runs one placement session at a time. Each public StartBuildingProcess drops any current brush,
 * switches the brushes controller to DRAW and blocks it, creates a brush through the factory and
 * hands it to the object placer, then raises the building-started scene event. On release, the
 * position goes to MoveFromPocket for a pocketed construction, or to BuildingPlace for a new one,
 * with a gold prompt when it has a price. On delete, the mode returns to NONE and the block is
 * lifted.
 */
using System;
using ViewModel;
using CastleTypes;
using Lobby.Controllers.EditBrushes;
using Lobby.Tools;
using Lobby.UI.InteractionInterfaces;
using ModelData;
using ModelData.Influence2Logic;
using CydeRa;
using ModelData.Logic.Utils;

namespace Lobby.Controllers.Constructions.BuildingProcess
{
    public class BuildingProcessManager
    {
        #region fields

        private readonly ComponentsAccessor _accessor;
        private readonly IGameScreenDispatcher _dispatcher;

        /// <summary>
        /// Selects the release path; only the Construction overload sets it to true, and that
        /// overload also records _movingConstruction.
        /// </summary>
        private bool _isMovingFromPocket = false;
        private Construction _movingConstruction = null;

        private BuildingBrush _currentBrush;

        #endregion

        #region constructors

        public BuildingProcessManager(ComponentsAccessor acccessor, IGameScreenDispatcher dispatcher)
        {
            _accessor = acccessor;
            _dispatcher = dispatcher;
        }

        #endregion

        #region methods

        public void SetBrushActivity(bool active)
        {
            if (_currentBrush != null)
            {
                _currentBrush.SetActivity(active);
            }
        }

        public void DeleteExistingBrush()
        {
            if (_currentBrush != null)
            {
                // The field is cleared first; the placer's DeleteBrush does the actual removal.
                _currentBrush = null;

                Accessor.ObjectPlacer.DeleteBrush();
            }
        }

        public void StartBuildingProcess(Construction construction)
        {
            _movingConstruction = construction;
            _isMovingFromPocket = true;

            DeleteExistingBrush();

            Accessor.ControllersHolder.ConstructionsBrushesController.ChangeBrush(BuildMode.DRAW);
            Accessor.ControllersHolder.ConstructionsBrushesController.Block = true;

            _currentBrush = Accessor.BrushesFactory.CreateBrush(construction);
            StartBuildingProcess(_currentBrush);
        }

        public void StartBuildingProcess(Constructon construction)
        {
            _isMovingFromPocket = false;

            DeleteExistingBrush();

            Accessor.ControllersHolder.ConstructionsBrushesController.ChangeBrush(BuildMode.DRAW);
            Accessor.ControllersHolder.ConstructionsBrushesController.Block = true;

            _currentBrush = Accessor.BrushesFactory.CreateBrush(construction);
            StartBuildingProcess(_currentBrush);
        }

        private void StartBuildingProcess(BuildingBrush brush)
        {
            _currentBrush.BrushRealese_Event += OnBrushRealese;
            _currentBrush.BrushDelete_Event += OnBrushDelete;

            Accessor.ObjectPlacer.StartPlacing(_currentBrush);

            // Exceptions from the scene event are reported through CLI.Assert and do not undo the
            // session that has already started.
            try
            {
                _accessor.SceneEventsImpl.CallBuildingProcessStartedEvent(_currentBrush.Unit);
            }
            catch (Exception e)
            {
                CLI.Assert(e);
            }
        }

        #region events

        private void OnBrushDelete(BuildingBrush brush)
        {
            brush.BrushRealese_Event -= OnBrushRealese;
            brush.BrushDelete_Event -= OnBrushDelete;

            _currentBrush = null;

            try
            {
                //#bug 13880 если возникнет исключение - контролы останутся заблокированы
                Accessor.ControllersHolder.ConstructionsBrushesController.ChangeBrush(BuildMode.NONE);
            }
            catch (Exception e)
            {
                CLI.Assert(e);
            }

            // This runs whether or not ChangeBrush threw.
            Accessor.ControllersHolder.ConstructionsBrushesController.Block = false;
        }

        private void OnBrushRealese(BuildingBrush brush)
        {
            var pos = _currentBrush.GetPosition();

            if (_isMovingFromPocket)
            {
                Accessor.ActionManager.MoveFromPocket(_movingConstruction, pos.X, pos.Y, pos.Pitch);
            }
            else
            {
                // Only the gold part of the price is checked. A nonzero price asks the dispatcher
                // for confirmation and places on accept, with null for the other callback; the
                // lambda captures pos, so the position taken at release is used.
                var price = brush.Unit.GetBuyPrice(Accessor.ComponentsAccessor.ConfigData).Gold;

                if (price != 0)
                {
                    if (_dispatcher != null)
                    {
                        _dispatcher.AskBuildingGoldPrice(brush.Unit.Caption, price, () => Accessor.ActionManager.BuildingPlace(brush.Unit.Id, pos.X, pos.Y, pos.Pitch), null);
                    }
                }
                else
                {
                    Accessor.ActionManager.BuildingPlace(brush.Unit.Id, pos.X, pos.Y, pos.Pitch);
                }
            }

            // The session ends unless a new decoration is being placed and another one can still
            // be bought, in which case the brush stays for further placements. For example, a
            // purchasable decoration keeps DRAW, while a pocketed construction or any
            // non-decoration ends it.
            if (!_accessor.ModelData.CanBuyConstruction(brush.Unit, Accessor.ComponentsAccessor.ConfigData) || _isMovingFromPocket || !brush.Unit.IsDecoration())
            {
                Accessor.ControllersHolder.ConstructionsBrushesController.ChangeBrush(BuildMode.NONE);
                Accessor.ObjectPlacer.DeleteBrush();

                Accessor.ControllersHolder.ConstructionsBrushesController.Block = false;
            }
        }

        #endregion

        #endregion
    }
}
