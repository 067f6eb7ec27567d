/*
 * Shows one building's icon and level together with an upgrade button. Init hides both cost
 * displays and the gold-disabled button and disables the upgrade button, so the block starts as a
 * view only. SetBuildingData then sets the icon from a BuildingPlan and also hides the upgrade
 * button.
 */
namespace FlashView.Controls
{
    using Flash;
    using Flash.Controls;
    using ViewModel.Entities.BuildingPlans;

    public class BuildingBlock : Control
    {
        /// <summary>
        /// Backing values for Level and Image; each setter also pushes its value to the bound
        /// control.
        /// </summary>
        private int _level;
        private string _image;
        [Bind("buildingIcon_mc")]
        private readonly ImageBox _icoBuilding = new ImageBox();

        [Bind("resourceToBuyGold")]
        private readonly HeroCostControl _icoResourcesToBuyGold = new HeroCostControl();

        [Bind("resourceToBuySilver")]
        private readonly HeroCostControl _icoResourcesToBuySilver = new HeroCostControl();

        [Bind("level_txt")]
        private readonly TextField _txtLevel = new TextField();

        [Bind("upgrade_btn")]
        private readonly TextButton _btnUpgrade = new TextButton();

        [Bind("goldDisabled_btn")]
        private readonly TextButton _btnDisabled_WTF = new TextButton();

        public BuildingBlock()
        {
            this._btnUpgrade.Click += this.OnUpgradeBtnClick;
        }

        private void OnUpgradeBtnClick(object sender, MouseEvent e)
        {
        }

        protected override void Init()
        {
            this._btnUpgrade.Enabled = false;
            this._icoResourcesToBuyGold.Visible = false;
            this._icoResourcesToBuySilver.Visible = false;
            this._btnDisabled_WTF.Visible = false;
            // AutoSize lets the icon take the image's own size.
            this._icoBuilding.SizeMode = ImageSizeMode.AutoSize;

            // The button gets its localized label here even though it starts disabled.
            this._btnUpgrade.Text = UILocalization.TextResources.ResourceWindowUpgradeBtn;
        }

        public int Level
        {
            get
            {
                return this._level;
            }

            set
            {
                this._level = value;
                // The level is shown as a plain integer string, so 3 is shown as 3.
                this._txtLevel.Text = this._level.ToString();
            }
        }

        public string Image
        {
            get
            {
                return this._image;
            }

            set
            {
                this._image = value;
                this._icoBuilding.Image = this._image;
            }
        }

        public void SetBuildingData(BuildingPlan buildingPlan)
        {
            // The icon is written directly, bypassing the Image property, so Image keeps returning
            // the last value set through it.
            this._icoBuilding.Image = buildingPlan.Image;
            this._btnUpgrade.Visible = false;
            this._btnDisabled_WTF.Visible = false;
        }
    }
}
