/*
 * Modal confirmation dialog for account and guild actions: changing the nickname, changing
 * fraction, resetting the account and destroying a guild. PrepareDialogView picks the mode and
 * fills the texts; every text event re-runs IsValidPlayerName to enable Yes, and Yes or Enter
 * checks gold, locks the controls and dispatches the matching event. While _isWaitingAnswer is
 * set, Close is ignored, so the window stays up until ChangeFailed, NickChangeCorrect or the
 * destroy-guild branch clears the flag. No and Esc close the dialog and reopen the window it was
 * opened from.
 */
using System;
using Flash;
using Flash.Controls;
using FlashView;
using FlashView.Controls;
using FlashView.Controls.Chat;
using FlashView.Events;
using FlashView.Utils;
using FlashView.Windows.DialogStates;
using FlashView.WindowManager;
using UnityEngine;
using ViewModel;
using ViewModel.Models;
using Button = Flash.Controls.Button;

namespace FlashView.Windows
{
    internal class InputDialogWindow : GameScreenWindow, IForceEventDispathcer, ITopMostWindow
    {
        [Bind("yes_btn")] 
        private readonly TextButton _btnYes = new TextButton();

        [Bind("no_btn")] 
        private readonly TextButton _btnNo = new TextButton();

        [Bind("dialog_txt")]
        private readonly TextField _dialogText = new TextField();

        [Bind("back")]
        private readonly Control _backFrame = new Control();

        [Bind("title")]
        private readonly TextField _txtTitle = new TextField();

        [Bind("input")]
        private readonly InputTextControl _txtInput = new InputTextControl();

        [Bind("inputBack")]
        private readonly Control _inputBack = new Control();

        /// <summary>
        /// Amount taken off the screen height before vertical centering in OnLayout; nothing in
        /// this class assigns it, so the owner sets it.
        /// </summary>
        public float YOffSet;

        /// <summary>
        /// Current mode, read by IsValidPlayerName, OnYesBtnClick, OpenBackWindow and
        /// IsEnoughGoldValidate, and changed only in PrepareDialogView.
        /// </summary>
        private InputDialogWindowType _type;
        private readonly LordViewModel _lord;
        private readonly GuildViewModel _guild;
        private readonly EventsViewModel _events;
        /// <summary>
        /// Used only for nicknames: if filtering changes the text at all, the nick is rejected.
        /// </summary>
        private readonly BadWordsFilter.BadWordsFilter _filter = new BadWordsFilter.BadWordsFilter(new BadWordsRegex.BadWordsRegex());
        /// <summary>
        /// True from Yes until an answer arrives; while set, Close does nothing. Cleared by
        /// PrepareDialogView (and so ChangeFailed), NickChangeCorrect and the destroy-guild branch.
        /// </summary>
        private bool _isWaitingAnswer;

        public InputDialogWindow(LordViewModel lordViewModel, GuildViewModel guild, EventsViewModel events)
        {
            _lord = lordViewModel;
            _guild = guild;
            _events = events;
        }

        /// <summary>
        /// Explicit interface member that only forwards to this window's DispatchEvent, so holders
        /// of the interface can raise events as if from the window.
        /// </summary>
        void IForceEventDispathcer.ForceDispatchEvent<T>(T evt)
        {
            DispatchEvent(evt);
        }

        /// <summary>
        /// Yes starts disabled and both text events feed OnTextChanged, so the button state follows
        /// the input from the first keystroke.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            _btnNo.Click += OnNoBtnClick;
            _btnYes.Click += (s, e) => OnYesBtnClick();
            _btnYes.Enabled = false;
            _txtInput.Text = string.Empty;
            _txtInput.TextFieldType = TextFieldType.Input;
            _txtInput.TextInputKeyDown += OnTextChanged;
            _txtInput.TextInput += OnTextChanged;
            _txtInput.CarriageColor = Color.white;
            _txtInput.MultiLine = false;
            _txtInput.EnterPress += OnEnterPressed;
        }

        private void OnEnterPressed()
        {
            // Enter acts only when the text validates and Yes is enabled; while an answer is
            // pending Yes is disabled, so repeated Enter cannot send a second request.
            if (IsValidPlayerName)
                {
                if (_btnYes.Enabled)
                    {
                    OnYesBtnClick();
                    }
                }
            }

        private void OnNoBtnClick(object sender, MouseEvent e)
        {
            Close();
            OpenBackWindow();
        }

        /// <summary>
        /// DestroyGuild returns to the guild management window; every other mode returns to the
        /// account window.
        /// </summary>
        private void OpenBackWindow()
        {
            if (_type == InputDialogWindowType.DestroyGuild)
                {
                DispatchEvent(new WindowEvent<GuildManageWindow>(WindowActionType.Open));
                }
            else
                {
                DispatchEvent(new WindowEvent<AccountWindow>(WindowActionType.Open));
                }
            }

        /// <summary>
        /// Controls are locked and the input hidden before the gold check; when that check fails,
        /// IsEnoughGoldValidate closes the window itself through base.Close.
        /// </summary>
        private void OnYesBtnClick()
        {
            _isWaitingAnswer = true;
            _backFrame.Enabled = false;
            _btnNo.Enabled = false;
            _btnYes.Enabled = false;
            _dialogText.Text = string.Empty;
            _dialogText.SetFormatedText(UILocalization.TextResources.DialogWindowServerResponce);
            _inputBack.Visible = false;
            _txtInput.Visible = false;
            if (!IsEnoughGoldValidate(_type))
                {
                    return;
                }

            switch (_type)
                {
                    case InputDialogWindowType.ChangeNick:

                        // A nick that the bad-words filter alters in any way is refused:
                        // ChangeFailed restores the editable view, then an OK dialog gives the
                        // reason.
                        if (_filter.FilterText(_txtInput.Text) != _txtInput.Text)
                            {
                            ChangeFailed();
                            DispatchEvent(new ShowDialogEvent(new OkDialogState(UILocalization.TextResources.AccountInputedNickIsUncensored), WindowPriority.Important));
                            }
                        else
                            {
                            DispatchEvent(new AccountChangeEvent(AccountChangeType.ChangeNickName, _txtInput.Text));
                            }
                        break;


                    // Fraction change and reset send no text; the typed word only served as
                    // confirmation in IsValidPlayerName.
                    case InputDialogWindowType.ChangeFraction:
                        DispatchEvent(new AccountChangeEvent(AccountChangeType.ChangeFraction));
                        break;


                    case InputDialogWindowType.ResetAccount:
                        DispatchEvent(new AccountChangeEvent(AccountChangeType.ResetAccount));
                        break;

                    case InputDialogWindowType.DestroyGuild:
                        // Destroying a guild waits for no answer here: the flag is cleared first
                        // so that Close is not ignored, then the event is sent.
                        _isWaitingAnswer = false;
                        Close();
                        DispatchEvent(new Events.Guild.DestroyGuildEvent());
                        break;
                }
        }

        /// <summary>
        /// Returns false only when a paid change is due and gold is short. Example:
        /// NickChangedTimes 2, FreeNickChanges 2, Gold 50, CostNickChanges 100 gives cost 100, so
        /// the window closes and a refill dialog asks for that sum; with Gold 150 cost stays 0 and
        /// the call returns true. ResetAccount and DestroyGuild always pass.
        /// </summary>
        private bool IsEnoughGoldValidate(InputDialogWindowType change)
        {
            int cost = 0;
            switch (change)
            {
                case InputDialogWindowType.ChangeNick:
                    if (_lord.NickChangedTimes >= _lord.FreeNickChanges)
                    {
                        if (_lord.Resources.Gold < _lord.CostNickChanges)
                            {
                                cost = _lord.CostNickChanges;
                        }
                    }
                    break;
                case InputDialogWindowType.ChangeFraction:
                    if (_lord.FractionChangedTimes >= _lord.FreeFractionChanges)
                    {
                        if (_lord.Resources.Gold < _lord.CostFractionChanges)
                            {
                                cost = _lord.CostFractionChanges;
                        }
                    }
                    break;
            }

            if (cost > 0)
            {
                // base.Close is called directly because _isWaitingAnswer is already true here and
                // the override would ignore the request.
                base.Close();
                DispatchEvent(new ShowDialogEvent(new RefillAccountDialogState(cost, _lord, _events, this), WindowPriority.Important));

                return false;
            }
            return true;
        }

        /// <summary>
        /// Ignored while a request is pending, so No and other callers cannot dismiss the dialog
        /// until the flag is cleared.
        /// </summary>
        public override void Close()
        {
            if (_isWaitingAnswer)
            {
                return;
            }

            base.Close();
        }

        /// <summary>
        /// Empties the typed text so the next showing starts blank.
        /// </summary>
        public override void OnClosed()
        {
            _txtInput.Text = string.Empty;
        }

        /// <summary>
        /// Esc also reopens the previous window, the same as No.
        /// </summary>
        public override void CloseOnEsc()
        {
            base.CloseOnEsc();
            OpenBackWindow();
        }

        private void OnTextChanged()
        {
            _btnYes.Enabled = IsValidPlayerName;
        }

        /// <summary>
        /// Confirmation modes compare the input with their localized confirmation word ignoring
        /// case (both sides lowered). Any other mode is treated as a nickname: it must be
        /// non-empty, differ from the current UserName ignoring case, and pass
        /// UserValidation.CheckFullName.
        /// </summary>
        private bool IsValidPlayerName
        {
            get
            {
                if(_type == InputDialogWindowType.ChangeFraction)
                    {
                        return _txtInput.Text.ToLower() == UILocalization.TextResources.AccountDialogChangeFractionCorrectWord.ToLower();
                    }

                if (_type == InputDialogWindowType.ResetAccount)
                    {
                        return _txtInput.Text.ToLower() == UILocalization.TextResources.AccountDialogResetAccountCorrectWord.ToLower();
                    }

                if (_type == InputDialogWindowType.DestroyGuild)
                    {
                        return _txtInput.Text.ToLower() == UILocalization.TextResources.GuildWindow_DestroyGuildConfirmation.ToLower();
                    }

                if (string.IsNullOrEmpty(_txtInput.Text))
                    {
                        return false;
                    }

                if (_txtInput.Text.ToLower() == _lord.UserName.ToLower())
                    {
                        return false;
                    }

                return UserValidation.CheckFullName(_txtInput.Text) == UserValidationResult.Ok;
            }
        }

        /// <summary>
        /// Centers horizontally and centers vertically in the height left after YOffSet. Example:
        /// height 800, YOffSet 100, window Height 300 gives Y = (800 - 100 - 300) / 2 = 200.
        /// </summary>
        protected override void OnLayout(int width, int height)
        {
            base.OnLayout(width, height);
            X = (width - Width) / 2f;
            Y = (height - YOffSet - Height) / 2f;
        }

        /// <summary>
        /// Restores the editable dialog in its current mode after a refused change, clearing the
        /// waiting flag and the input.
        /// </summary>
        public void ChangeFailed()
        {
            PrepareDialogView(_type);
        }

        /// <summary>
        /// Sets _type and empties the input before evaluating IsValidPlayerName, since that
        /// property reads both.
        /// </summary>
        public void PrepareDialogView(InputDialogWindowType type)
        {
            _isWaitingAnswer = false;
            _type = type;
            _inputBack.Visible = true;
            _txtInput.Visible = true;
            _txtInput.Text = string.Empty;
            _backFrame.Enabled = true;
            _btnNo.Enabled = true;
            _btnYes.Enabled = IsValidPlayerName;
            _btnYes.Text = UILocalization.TextResources.DialogWindowApproveBtn;
            _btnNo.Text = UILocalization.TextResources.DialogWindowDeclineBtn;
            _dialogText.Text = string.Empty;
            switch (type)
                {
                case InputDialogWindowType.ChangeNick:
                    string dialogText = GetChangeNickText();
                    _dialogText.SetFormatedText(dialogText);
                    _txtTitle.Text = UILocalization.TextResources.AccountOptionChangeNickName;
                    break;


                case InputDialogWindowType.ChangeFraction:
                    string fractionText = GetChangeFractionText();
                    _dialogText.SetFormatedText(fractionText);
                    _txtTitle.Text = UILocalization.TextResources.AccountOptionChangeFraction;
                    break;

                case InputDialogWindowType.ResetAccount:
                    // The confirmation word is appended to the prompt so the player sees what to
                    // type.
                    _dialogText.SetFormatedText(UILocalization.TextResources.AccountOptionResetAccConfirmation + UILocalization.TextResources.AccountDialogResetAccountCorrectWord);
                    _txtTitle.Text =  UILocalization.TextResources.AccountOptionResetAccButton;
                    break;

                case InputDialogWindowType.DestroyGuild:
                    // The guild name and the confirmation word fill the localized format's first
                    // two placeholders.
                    _dialogText.SetFormatedText(string.Format(UILocalization.TextResources.GuildWindow_DestroyGuildDialog, _guild.FullName, UILocalization.TextResources.GuildWindow_DestroyGuildConfirmation));
                    _txtTitle.Text = UILocalization.TextResources.GuildWindow_DestroyGuildDialogHeader;
                    break;
                }
        }

        /// <summary>
        /// While free changes remain, the text shows how many are left, e.g. FreeNickChanges 3 and
        /// NickChangedTimes 1 shows 2; otherwise it shows CostNickChanges.
        /// </summary>
        private string GetChangeNickText()
        {
            if (_lord.NickChangedTimes < _lord.FreeNickChanges)
                {
                return string.Format(UILocalization.TextResources.AccountOptionChangeNickNameConfirmation, (_lord.FreeNickChanges - _lord.NickChangedTimes));
                }
            return string.Format(UILocalization.TextResources.AccountOptionNotFreeChangeNickNameConfirmation, _lord.CostNickChanges);
        }

        /// <summary>
        /// Same rule as GetChangeNickText applied to the fraction counters, with the confirmation
        /// word appended in both branches.
        /// </summary>
        private string GetChangeFractionText()
        {
            if (_lord.FractionChangedTimes < _lord.FreeFractionChanges)
            {
                return string.Format(UILocalization.TextResources.AccountOptionChangeFractionConfirmation, (_lord.FreeFractionChanges - _lord.FractionChangedTimes))
                    + UILocalization.TextResources.AccountDialogChangeFractionCorrectWord;
                }
            return string.Format(UILocalization.TextResources.AccountOptionNotFreeChangeFractionConfirmation, _lord.CostFractionChanges) +
                   UILocalization.TextResources.AccountDialogChangeFractionCorrectWord;
        }

        /// <summary>
        /// Success path for a nickname change: clears the waiting flag first so Close takes effect,
        /// then shows a confirmation dialog.
        /// </summary>
        public void NickChangeCorrect()
        {
            _isWaitingAnswer = false;
            Close();
            DispatchEvent(new ShowDialogEvent(new OkDialogState(UILocalization.TextResources.AccountWindowNickChangeCorrect), WindowPriority.Important));
        }
    }
}
