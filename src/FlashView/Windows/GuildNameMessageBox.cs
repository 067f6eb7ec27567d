/*
 * Dialog for entering a guild's full name and short name. A caller fills it through SetVisual with
 * a GuildNameDialogInfo holding texts, current names, a price and an accept callback. On accept,
 * the names are checked for format and censored words, then compared with the current ones. If the
 * price has gold the player must confirm; otherwise the callback runs at once with the short name
 * first, and the dialog closes. The price display refreshes whenever the lord's resources change,
 * and OnClosed drops the info so later updates do nothing.
 */
using System;
using BadWordsFilter;
using Flash;
using FlashView.Animations;
using FlashView.Controls;
using FlashView.Controls.Chat;
using FlashView.Events;
using FlashView.Utils;
using FlashView.ViewEntities;
using FlashView.WindowManager;
using FlashView.Windows.DialogStates;
using UILocalization;
using ViewModel.Entities;
using ViewModel.Models;

namespace FlashView.Windows
{
    /// <summary>
    /// Name and ShortName both prefill the inputs and serve as the baseline for the unchanged-name
    /// check; AcceptAction receives the short name first and the full name second.
    /// </summary>
    public class GuildNameDialogInfo
    {
        public string Text = string.Empty;
        public string Name = string.Empty;
        public string ShortName = string.Empty;
        public string ButtonText = string.Empty;
        public ResourcePack Price { get; set; }
        public Action<string, string> AcceptAction { get; set; }
    }

    class GuildNameMessageBox : GameScreenWindow, IForceEventDispathcer, ITopMostWindow
    {
        GuildNameDialogInfo _info;

        readonly LordViewModel _lord;
        readonly EventsViewModel _events;
        /// <summary>
        /// Used only to test whether filtering would alter the entered names.
        /// </summary>
        readonly BadWordsFilter.BadWordsFilter _filter = new BadWordsFilter.BadWordsFilter(new BadWordsRegex.BadWordsRegex());

        #region Controls

        [Bind("title")] 
        readonly TextField _title = new TextField();
        [Bind("dialog_txt")] 
        readonly TextField _text = new TextField();

        [Bind("name")] 
        readonly TextField _nameHeader = new TextField();
        [Bind("abbr")] 
        readonly TextField _shortNameHeader = new TextField();

        [Bind("inputName")] 
        readonly InputTextControl _inputName = new InputTextControl();
        [Bind("inputAbbr")] 
        readonly InputTextControl _inputShortName = new InputTextControl();

        [Bind("yes_btn")] 
        readonly BuyButton _acceptButton = new BuyButton();

        [Bind("no_btn")] 
        readonly Flash.Controls.TextButton _cancelButton = new Flash.Controls.TextButton();

        #endregion

        public GuildNameMessageBox(LordViewModel lord, EventsViewModel events)
        {
            _lord = lord;
            _events = events;
            // Subscribed for the dialog's lifetime; SetPrice returns early until SetVisual has set
            // _info.
            _lord.ResourcesUpdated += SetPrice;
        }

        void IForceEventDispathcer.ForceDispatchEvent<T>(T evt)
        {
            DispatchEvent(evt);
        }

        public float YOffSet { get; set; }

        protected override void Init()
        {
            base.Init();
            _inputName.CarriageColor = _inputShortName.CarriageColor = UnityEngine.Color.white;

            _title.Text = TextResources.GuildMBox_Title;
            _nameHeader.Text = TextResources.GuildMBox_NameHeader;
            _shortNameHeader.Text = TextResources.GuildMBox_ShortNameHeader;

            SystemTooltipHelper.AddSystemTooltip(_shortNameHeader, TextResources.GuildMBox_ShortNameTooltip, this);
            SystemTooltipHelper.AddSystemTooltip(_inputShortName, TextResources.GuildMBox_ShortNameTooltip, this);

            _cancelButton.Text = TextResources.GuildMBox_CancelButtonText;
            _cancelButton.Click += (sender, ev) => Close();
            _acceptButton.Click += OnAcceptClick;
            // Tab in either input moves focus to the other one, so the two handlers form a cycle.
            _inputName.TabPress += OnNameTab;
            _inputShortName.TabPress += OnShortNameTab;
        }

        void OnShortNameTab()
        {
            SwitchToInputText(_inputName);
        }

        void OnNameTab()
        {
            SwitchToInputText(_inputShortName);
        }

        void SwitchToInputText(InputTextControl inputText)
        {
            Stage.Focus = inputText;
            // Places the caret after the last character of the newly focused input.
            inputText.CarriagePos = inputText.Text.Length;
        }

        void OnAcceptClick(object sender, MouseEvent e)
        {
            var validationResult = GetNameValidationResult();
            // Any non-empty message means validation failed; it is shown in an OK dialog and
            // nothing else happens.
            if (string.IsNullOrEmpty(validationResult) == false)
            {
                DispatchEvent(new ShowDialogEvent(new OkDialogState(validationResult), WindowPriority.Important));
            }
            else
            {
                // With no info or callback, a valid click does nothing.
                if (_info != null && _info.AcceptAction != null)
                {
                    // cache values for cases when underlying code modifies text fields sent to MC
                    var cachedName = _inputName.Text;
                    var cachedShortName = _inputShortName.Text;

                    Action acceptAction = () =>
                    {
                        _info.AcceptAction(cachedShortName, cachedName);
                        Close();
                    };
                    // Restores the inputs from the cached values; both lambdas capture the same
                    // two variables, so the reset to empty strings is seen by acceptAction too.
                    Action cancelAction = () =>
                    {
                        _inputName.Text = cachedName;
                        _inputShortName.Text = cachedShortName;
                        cachedShortName = cachedName = string.Empty;
                    };

                    // Unchanged names only show a message, so neither callback runs and no price
                    // is charged.
                    if (_info.Name == _inputName.Text && _info.ShortName == _inputShortName.Text)
                    {
                        DispatchEvent(new ShowDialogEvent(new OkDialogState(TextResources.GuildNameIsSame), WindowPriority.Important));
                    }
                    else if (_info.Price.Gold > 0)
                    {
                        // A gold price requires a confirmation that states the amount; accepting
                        // runs acceptAction and cancelling runs cancelAction.
                        BuyForGoldUtils.AskGoldConfirmation(this, _lord, _events,
                            string.Format(TextResources.GuildMBox_GoldRenameConfirmation, _info.Price.Gold),
                            _info.Price.Gold, acceptAction, cancelAction);
                    }
                    else
                    {
                        // With no gold in the price, the rename is accepted at once.
                        acceptAction();
                    }
                }
            }
        }

        string GetNameValidationResult()
        {
            // Checks run in order (full-name format, short-name format, then the word filter) and
            // the first failure decides the message; a length problem and an empty name share one
            // message per field.
            switch (UserValidation.CheckFullName(_inputName.Text))
            {
                case UserValidationResult.UnallowedChars:
                    return TextResources.GuildMBox_InvalidCharsError;
                case UserValidationResult.BadLenght:
                case UserValidationResult.NameIsEmpty:
                    return TextResources.GuildMBox_FullNameLenghtError;
            }

            switch (UserValidation.CheckShortName(_inputShortName.Text))
            {
                case UserValidationResult.UnallowedChars:
                    return TextResources.GuildMBox_InvalidCharsError;
                case UserValidationResult.BadLenght:
                case UserValidationResult.NameIsEmpty:
                    return TextResources.GuildMBox_ShortNameLenghtError;
            }

            // A name counts as censored when filtering changes it in any way.
            if (_filter.FilterText(_inputName.Text) != _inputName.Text ||
                _filter.FilterText(_inputShortName.Text) != _inputShortName.Text)
            {
                return TextResources.AccountInputedNickIsUncensored;
            }
            // The empty string tells OnAcceptClick that both names passed.
            return string.Empty;
        }

        #region Layout

        protected override void OnLayout(int width, int height)
        {
            base.OnLayout(width, height);
            X = (width - Width) / 2;
            Y = (height - YOffSet - Height) / 2;
            if (Y < 0) Y = 0;
        }
        #endregion

        #region Visuals

        public void SetVisual(GuildNameDialogInfo info)
        {
            _info = info;
            // Prefilled with the current names, which OnAcceptClick later compares against.
            _inputName.Text = info.Name;
            _inputShortName.Text = info.ShortName;
            _text.Text = info.Text;
            _acceptButton.Text = info.ButtonText;
            SetPrice();
        }

        void SetPrice()
        {
            if (_info == null) return;
            // Sets the shown price and the player's current resources on the button.
            _acceptButton.SetPrice(_info.Price, true);
            _acceptButton.SetCash(_lord.Resources);
        }

        public override void OnClosed()
        {
            base.OnClosed();
            // With _info cleared, SetPrice ignores resource updates until the next SetVisual.
            _info = null;
        }

        #endregion
    }
}
