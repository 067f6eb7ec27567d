/*
 * Defines a settings object and a window for entering a player name and running a request with it.
 * The owner passes a SearchPersonParams through SetVisual to set the title, button text and
 * callbacks; Search validates the input, strips the guild part from the name and calls one of the
 * callbacks. With the callback-taking action, the window locks itself until OnSearchFinished runs,
 * and Close is ignored meanwhile.
 */
using System;
using Flash;
using Flash.Controls;
using FlashView;
using FlashView.Controls.Chat;
using FlashView.Utils;
using FlashView.Windows.DialogStates;
using FlashView.WindowManager;
using UILocalization;
using UnityEngine;

namespace FlashView.Windows
{
    /// <summary>
    /// Both texts default to the invite-friend strings; the two actions stay null until set.
    /// </summary>
    internal class SearchPersonParams
    {
        public SearchPersonParams()
        {
            SearchButtonText = TextResources.InviteFriendWindowInviteButtonText;
            Title = TextResources.InviteFriendWindowTitle;
        }

        public string Title { get; set; }

        public string SearchButtonText { get; set; }

        public Action<string> RequestAction { get; set; }

        /// <summary>
        /// Receives the name and a callback that has to be invoked when the request finishes; until
        /// then the window stays locked.
        /// </summary>
        public Action<string, Action> RequestActionWithCallback { get; set; }
    }

    internal class InviteFriendWindow : GameScreenWindow, ITopMostWindow
    {
        [Bind("title")]
        private readonly TextField _title = new TextField();

        [Bind("input")]
        private readonly InputTextControl _input = new InputTextControl();

        [Bind("yes_btn")]
        private readonly TextButton _searchBtn = new TextButton();

        [Bind("no_btn")]
        private readonly TextButton _cancel = new TextButton();

        [Bind("waitAnim")]
        private readonly MovieClip _anim = new MovieClip();

        private SearchPersonParams _searchParams;
        private bool _waitingForSearch;

        public InviteFriendWindow()
        {
        }

        public float YOffSet { get; set; }

        /// <summary>
        /// Setting this locks or unlocks everything at once: buttons disabled, input switched to
        /// Dynamic so it cannot be edited, animation shown and played; clearing it reverses each
        /// step.
        /// </summary>
        private bool WaitingForSearch
        {
            get { return _waitingForSearch; }
            set
            {
                _waitingForSearch = value;
                _searchBtn.Enabled = !_waitingForSearch;
                _cancel.Enabled = !_waitingForSearch;
                _anim.Visible = _waitingForSearch;
                _input.TextFieldType = _waitingForSearch ? TextFieldType.Dynamic : TextFieldType.Input;

                if (WaitingForSearch)
                    _anim.PlayChildren();
                else
                    _anim.StopChildren();
            }
        }
        

        protected override void Init()
        {
            base.Init();

            _anim.Visible = false;

            _input.TextFieldType = TextFieldType.Input;
            _input.CarriageColor = Color.white;
            _input.MultiLine = false;
            _input.EnterPress += Search;
            _input.EmptyText = TextResources.InviteFriendWindowInputInactiveText;

            _cancel.Click += (s, e) =>
                {
                    Close();
                };

        _searchBtn.Click += (s, e) =>
                {
                    Search();
                };

            _cancel.Text = TextResources.DialogWindowDeclineBtn;
            _searchBtn.Text = TextResources.InviteFriendWindowInviteButtonText;
            _title.Text = TextResources.InviteFriendWindowTitle;
        }

        public void SetVisual(SearchPersonParams searchParams)
        {
            _title.Text = searchParams.Title;
            _searchBtn.Text = searchParams.SearchButtonText;
            _searchParams = searchParams;
        }

        /// <summary>
        /// Reads _searchParams, so SetVisual must have been called before the first search.
        /// </summary>
        private void Search()
        {
            // Whitespace-only input counts as empty and shows an error instead of searching.
            if (_input.IsEmptyInput || _input.Text.Trim() == string.Empty)
            {
                ShowDialog(new OkDialogState(TextResources.InviteFriendWindowIncorrectNick), WindowPriority.Important);
                return;
            }

            // Without the callback-taking action the window closes before the request; with it,
            // the window stays open to show progress. If both actions are set, only RequestAction
            // runs and the window stays open.
            if (_searchParams.RequestActionWithCallback == null)
            {
                Close();
            }

            string name = UserValidation.GetNameWithoutGuild(_input.Text);
            if (_searchParams.RequestAction != null)
            {
                _searchParams.RequestAction(name);
            }
            else if (_searchParams.RequestActionWithCallback != null)
            {
                WaitingForSearch = true;
                _searchParams.RequestActionWithCallback(name, OnSearchFinished);
            }
        }

        private void OnSearchFinished()
        {
            WaitingForSearch = false;
        }

        /// <summary>
        /// Ignored while a callback-based search is running, so cancel and other callers cannot
        /// close mid-request.
        /// </summary>
        public override void Close()
        {
            if (WaitingForSearch)
            {
                return;
            }

            base.Close();
        }

        public override void OnOpened()
        {
            _input.Text = string.Empty;
        }

        /// <summary>
        /// Uses Screen dimensions rather than the width and height arguments and clamps Y at 0.
        /// Example: Screen.height 600, YOffSet 100, Height 550 gives -25, which becomes 0.
        /// </summary>
        protected override void OnLayout(int width, int height)
        {
            Y = (Screen.height - YOffSet - Height)/2f;
            if (Y < 0)
            {
                Y = 0;
            }

            X = (Screen.width - Width) / 2f;
        }
    }
}
