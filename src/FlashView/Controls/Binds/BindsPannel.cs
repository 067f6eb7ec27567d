/*
 * Frames the binds editor: a scrollable BindCategoryContainer created from the view model, plus
 * reset and back buttons. Back raises CloseClick for the owner, while reset dispatches a
 * ResetBindsEvent as a display event.
 */
namespace FlashView.Controls.Binds
{
    using System;
    using Flash;
    using Flash.Controls;
    using Events;
    using UILocalization;
    using ViewModel.Models;
    using ViewModel.Utils;

    internal class BindsPannel : Control
    {
        private readonly BindsViewModel _bindsViewModel;

        [Bind("categoryContainer")]
        private readonly BindCategoryContainer _bindContainer;

        [Bind("reset_btn")]
        private readonly TextButton _resetButton = new TextButton();

        [Bind("back_btn")]
        private readonly TextButton _backButton = new TextButton();

        [Bind("scroll_bar")]
        private readonly ScrollBar _scrollBar = new ScrollBar();

        public event Action CloseClick;

        public BindsPannel(BindsViewModel bindsViewModel)
        {
            // The container is created here rather than at its declaration because it needs the
            // view model, and it starts following bind changes at once.
            this._bindContainer = new BindCategoryContainer(bindsViewModel);
            this._bindsViewModel = bindsViewModel;
        }
        protected override void Init()
        {
            base.Init();
            this._resetButton.Text = TextResources.BindsPanelCancel;
            this._backButton.Text = TextResources.BindsPanelClose;
            this._backButton.Click += (s, e) => EventHelper.Invoke(this.CloseClick);
            this._resetButton.Click += (s, e) => this.DispatchEvent(new ResetBindsEvent());

            this._scrollBar.ScrollableItem = this._bindContainer;
            // The scroll step is one bind row. The cast drops the fraction, so a row height of
            // 24.8 scrolls by 24.
            this._scrollBar.LineHeight = (int)this._bindContainer.GetLineHeight();
        }
    }
}
