/*
 * A tooltip button that shows a skip count in its text field. Clicking it dispatches an
 * OpenBuildingByPlanEvent for BuildingPlan, and does nothing while BuildingPlan is null.
 */
namespace FlashView.Controls.Actions
{
    using Flash;
    using Flash.Controls;
    using FlashView.Events;
    using ViewModel.Entities.BuildingPlans;

    internal class FreeSkipsButton : SystemTooltipControl
    {
        [Bind("value_txt")]
        private readonly TextField _txtTimer = new TextField();

        [Bind("timerBack")]
        private readonly Control _timerBack = new Control();

        [Bind("anim_btn")]
        private readonly Button _btn = new Button();

        public string OpenWindowName { get; set; }

	    public BuildingPlan BuildingPlan { get; set; }

        protected override void Init()
        {
            base.Init();

            // The timer background and text take no mouse input, leaving clicks to the button.
            _timerBack.MouseEnabled = false;
            _timerBack.MouseChildren = false;
            _txtTimer.MouseEnabled = false;
            _txtTimer.MultiLine = false;
            _btn.Click += OnClick;
        }

        private void OnClick(object sender, MouseEvent e)
        {
			if (BuildingPlan != null)
				this.DispatchEvent(new OpenBuildingByPlanEvent(BuildingPlan));
        }

        public void SetSkipsCount(int count)
        {
            _txtTimer.Text = count.ToString();
        }
    }
}
