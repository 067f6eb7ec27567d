/*
 * Panel for choosing a faction and entering a name. The two faction toggles raise DoctClicked and
 * AdornClicked for the owner, which reflects the choice back through SelectFraction. Every event
 * on the name field re-checks the name length and the chosen faction to show or hide the play
 * button and the length error.
 */
using System;
using FlashView.Utils;
using Flash;
using Flash.Controls;
using Flash.Utils;
using ViewModel.Entities;

namespace FlashView.Controls
{
    internal class ChoseFractionPanel : Control
    {
        [Bind("doctSimbol_btn")]
        private readonly ToggleButton _doctSimbol = new ToggleButton();

        [Bind("adornSimbol_btn")]
        private readonly ToggleButton _adornSimbol = new ToggleButton();

        [Bind("characterName_txt")]
        private readonly TextField _txtNickName = new TextField();

        [Bind("play_btn")]
        private readonly Button _btnPlay = new Button();

        [Bind("errorMessage_txt")]
        private readonly TextField _txtError = new TextField();

        [Bind("choseSideTitile")]
        private readonly TextField _txtChouseSide = new TextField();

        [Bind("attentionMessage")]
        private readonly TextField _txtAttenctionMessage = new TextField();

        private FractionType _curSelectedFraction;

        private const int MinNameLength = 2;
        private const int MaxNameLength = 32;

        public event Action DoctClicked;
        public event Action AdornClicked;

        protected override void Init()
        {
            base.Init();

            _btnPlay.Click += OnPlayClicked;
            _adornSimbol.Click += OnAdornClicked;
            _doctSimbol.Click += OnDoctClicked;

            // The toggles don't check themselves on click. Their state comes only from
            // SelectFraction, so a click the owner doesn't answer changes nothing.
            _doctSimbol.AutoCheck = false;
            _adornSimbol.AutoCheck = false;

            // Play stays hidden until a faction and an acceptable name are both present.
            _btnPlay.Visible = false;

            _txtNickName.GetEvent += OnTextEvent;

            _txtAttenctionMessage.Text = UILocalization.TextResources.SelectFractionScreenWarning;
            _txtChouseSide.Text = UILocalization.TextResources.SelectFractionScreenEnterYourNameTitle;
            _txtError.Text = UILocalization.TextResources.SelectFractionScreenBadLenght;
            _txtError.Visible = false;

            _txtNickName.TextFieldType = TextFieldType.Input;
            _txtNickName.Align = TextAlignment.MiddleLeft;
            _txtNickName.MultiLine = false;
            _txtNickName.CarriageColor = UnityEngine.Color.white;
            // Single-line input that starts empty, so SelectFraction's length check starts at 0.
            _txtNickName.Text = string.Empty;
        }

        private void OnTextEvent(object sender, Event e)
        {
            // Tab and newline characters are marked as used, so they don't act as input in the
            // single-line name field.
            if (e.UnityEvent.character == '\t' || e.UnityEvent.character == '\n')
                e.UnityEvent.Use();

            // Needs more than MinNameLength characters, so a 3-letter name is the shortest that
            // shows play; shorter or over-long names hide it again.
            if (_txtNickName.Text.Length > MinNameLength && _txtNickName.Text.Length <= MaxNameLength)
                _btnPlay.Visible = _curSelectedFraction != FractionType.None;
            else
                _btnPlay.Visible = false;

            // The error shows only past 32 characters, and the button is hidden then.
            _txtError.Visible = _txtNickName.Text.Length > MaxNameLength;
        }

        private void OnDoctClicked(object sender, EventArgs eventArgs)
        {
            EventHelper.Invoke(DoctClicked);
        }

        private void OnAdornClicked(object sender, EventArgs eventArgs)
        {
            EventHelper.Invoke(AdornClicked);
        }

        private void OnPlayClicked(object sender, MouseEvent e)
        {
        }

        public void SelectFraction(FractionType curSelectedFraction)
        {
            // Exactly one toggle is checked for Doct or Adorn; None unchecks both.
            _doctSimbol.Checked = curSelectedFraction == FractionType.Doct;
            _adornSimbol.Checked = curSelectedFraction == FractionType.Adorn;
            // Here any non-empty name is enough, unlike the 3-to-32 rule in OnTextEvent; the next
            // text event applies that rule again.
            _btnPlay.Visible = (curSelectedFraction != FractionType.None) && (_txtNickName.Text.Length != 0);
            // Stored for OnTextEvent, which uses it to decide whether play is visible.
            _curSelectedFraction = curSelectedFraction;
        }
    }
}
