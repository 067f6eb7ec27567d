/*
 * Four toggle buttons choose a building tool: move, rotate, sell or put away. A click does not
 * check a button itself. It dispatches a BuildingModeEvent with the requested mode. The checked
 * states are then set from the view model's BuildingModeChanged notification, so the buttons
 * always mirror the mode the view model reports. Clicking the tool that is already checked
 * requests Idle, which switches that tool off.
 */
using Flash;
using Flash.Controls;
using FlashView.Events;
using UILocalization;
using ViewModel.Entities;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Models;


namespace FlashView.Controls
{
    class ConstructionButtons : Control
    {
        [Bind("consctructMoveButton_tb")]
        private readonly ToggleButton _btnMoveConstruction = new ToggleButton();

        [Bind("constructionArrowRotate_tb")]
        private readonly ToggleButton _btnRotateConstruction = new ToggleButton();

        [Bind("constructionPocket_tb")]
        private readonly ToggleButton _btnPocketConstruction = new ToggleButton();

        [Bind("constructionSell_tb")]
        private readonly ToggleButton _btnSellConstruction = new ToggleButton();

        /// <summary>
        /// Last mode reported by the view model through BuildingModeChanged.
        /// </summary>
        private BuildingMode _currentState;

        public ConstructionButtons(BuildingsViewModel buildingsViewModel)
        {
            _btnMoveConstruction.Click += OnClickTool;
            _btnRotateConstruction.Click += OnClickTool;
            _btnSellConstruction.Click += OnClickTool;
            _btnPocketConstruction.Click += OnClickTool;

            // AutoCheck is off so a click leaves Checked unchanged. The checked look comes from
            // ChangeBuildingMode once the view model has changed its mode.
            _btnMoveConstruction.AutoCheck = false;
            _btnRotateConstruction.AutoCheck = false;
            _btnSellConstruction.AutoCheck = false;
            _btnPocketConstruction.AutoCheck = false;
            // The handler takes no argument, so the lambda reads the view model's current mode
            // when the event fires.
            buildingsViewModel.BuildingModeChanged += () => ChangeBuildingMode(buildingsViewModel.BuildingMode);
        }

        protected override void Init()
        {
            base.Init();
            _btnMoveConstruction.TooltipText = TextResources.TooltipConstructionBtnMove;
            _btnRotateConstruction.TooltipText = TextResources.TooltipConstructionBtnRotate;
            _btnSellConstruction.TooltipText = TextResources.TooltipConstructionBtnSell;
            _btnPocketConstruction.TooltipText = TextResources.TooltipConstructionBtnPutAway;
        }

        /// <summary>
        /// At most one button ends up checked. For example, Rotate checks only the rotate button,
        /// and Idle or any other mode leaves all four unchecked.
        /// </summary>
        private void ChangeBuildingMode(BuildingMode buildingMode)
        {
            _currentState = buildingMode;
            _btnMoveConstruction.Checked = _currentState == BuildingMode.Move;
            _btnRotateConstruction.Checked = _currentState == BuildingMode.Rotate;
            _btnSellConstruction.Checked = _currentState == BuildingMode.Sell;
            _btnPocketConstruction.Checked = _currentState == BuildingMode.StoreInPocket;
        }

        /// <summary>
        /// Enables or disables all four buttons together and does not change the current mode.
        /// </summary>
        public void EnableButtons(bool enable)
        {
            _btnMoveConstruction.Enabled = enable;
            _btnRotateConstruction.Enabled = enable;
            _btnSellConstruction.Enabled = enable;
            _btnPocketConstruction.Enabled = enable;
        }

        /// <summary>
        /// Public so other controls can request a mode through the same event path.
        /// BuildingPlansContainer uses it to request Idle when it hides.
        /// </summary>
        public void RequestChangeBuildingMode(BuildingMode buildingMode)
        {
            DispatchEvent(new BuildingModeEvent(buildingMode));
        }

        /// <summary>
        /// Checked still holds the state from before the click, because AutoCheck is off. Clicking
        /// an unchecked Move button requests Move. Clicking it again while it is checked matches no
        /// branch, so mode stays Idle.
        /// </summary>
        private void OnClickTool(object sender, MouseEvent e)
        {
            BuildingMode mode = BuildingMode.Idle;
            if (sender == _btnMoveConstruction && !_btnMoveConstruction.Checked)
                mode = BuildingMode.Move;
            if (sender == _btnPocketConstruction && !_btnPocketConstruction.Checked)
                mode = BuildingMode.StoreInPocket;
            if (sender == _btnRotateConstruction && !_btnRotateConstruction.Checked)
                mode = BuildingMode.Rotate;
            if (sender == _btnSellConstruction && !_btnSellConstruction.Checked)
                mode = BuildingMode.Sell;

            RequestChangeBuildingMode(mode);
        }
    }
}
