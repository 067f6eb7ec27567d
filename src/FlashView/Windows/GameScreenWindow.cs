/*
 * Base for game-screen windows that hide on Init and wire a close button to Close. Close does not
 * hide the window itself: it dispatches a CloseWindowEvent carrying the concrete window type, so
 * whatever handles that event does the closing. Subclasses customise the related window, main
 * panel, panel state and close tooltip through virtual members, and get OnOpened, OnClosed and
 * CloseOnEsc hooks.
 */
using System;
using FlashView.Animations;
using FlashView.WindowManager;
using Flash;
using FlashView.Events;
using FlashView.ViewEntities;
using FlashView.Widgets;
using UILocalization;
using ViewModel.Entities.BuildingPlans;

namespace FlashView.Windows
{
    abstract class GameScreenWindow : Widget
    {
        [Bind("close_btn")]
        protected readonly Flash.Controls.Button _closeBtn = new Flash.Controls.Button();
        readonly AnimationContext _closeOpenAnimationContext = new AnimationContext();

        protected GameScreenWindow()
        {
            _closeBtn.Click += OnClose;
            // This virtual call runs before any derived constructor body, so an override of
            // GetCloseBtnTooltip cannot rely on fields the subclass sets in its constructor.
            _closeBtn.TooltipText = GetCloseBtnTooltip();
            _closeBtn.ClickSound = "UiClose";
        }

        public virtual Type RelatedWindow { get { return null; } }

        public virtual MainPanelType PanelToOpen { get { return MainPanelType.None; } }

        public virtual PanelState PanelState { get { return PanelState.Default; } }

        public AnimationContext CloseOpenAnimationContext { get { return _closeOpenAnimationContext; } }

        public bool PutOpaqueLayerRightBeneath { get; protected set; }

        protected override void Init()
        {
            base.Init();
            Visible = false;
        }

        virtual protected String GetCloseBtnTooltip()
        {
            return TextResources.TooltipCloseWindow;
        }

        virtual protected void OnClose(object sender, MouseEvent e)
        {
            Close();
        }

        public override void Close()
        {
            // GetType() gives the runtime subclass, so the handler can tell which window asked to
            // close.
            this.DispatchEvent(new CloseWindowEvent(GetType()));
        }
    	public virtual void OnClosed(){}
        public virtual void OnOpened(){}
        public virtual void CloseOnEsc()
        {
            Close();
        }
    }
}
