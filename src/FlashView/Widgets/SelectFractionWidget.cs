/*
 * Fraction-selection form on the login screen: choose one of two fractions and enter a player
 * name. Each selection button sets Fraction, whose setter checks the matching button, plays its
 * animation, raises FractionChanged and revalidates. UpdateErrorLine keeps a short inline error
 * and a longer dialog message in step. On Play, that message, or a censorship message when the
 * bad-words filter changes the name, is shown in an Important-priority OK dialog; otherwise
 * PlayGamePressed fires. SetPlayButtonState swaps the play button for a wait animation while a
 * response is loading.
 */
using System;
using BadWordsFilter;
using BadWordsRegex;
using Flash;
using Flash.Controls;
using FlashView.Animations;
using FlashView.Controls;
using FlashView.Dispatchers;
using FlashView.Events;
using FlashView.Utils;
using FlashView.Windows.DialogStates;
using UILocalization;
using ViewModel.Entities;

namespace FlashView.Widgets
{
  internal class SelectFractionWidget : Widget
  {
    [Bind("title_label")]
    private readonly TextField _txtChooseSide = new TextField();

    [Bind("playerName_txt")]
    private readonly TextField _playerNameLabel = new TextField();

    [Bind("inputTextPlayerName_mc")]
    private readonly FocusTextField _txtPlayerName = new FocusTextField();

    [Bind("doctSimbol_btn")]
    private readonly SelectionButton _selDoct = new SelectionButton();

    [Bind("adornSimbol_btn")]
    private readonly SelectionButton _selAdornian = new SelectionButton();

    [Bind("play_btn")]
    private readonly TextButton _btnStartGame = new TextButton();

    [Bind("errorMessage_txt")]
    private readonly TextField _txtError = new TextField();

    [Bind("adornLabel_txt")]
    private readonly TextField _txtAdornianLabel = new TextField();

    [Bind("doctsLabel_txt")]
    private readonly TextField _txtDoctLabel = new TextField();

    [Bind("anim_mc")]
    private readonly MovieClip _animationWait = new MovieClip();

    private readonly BadWordsFilter.BadWordsFilter _filter = new BadWordsFilter.BadWordsFilter(new BadWordsRegex.BadWordsRegex());
    
    private FractionType _fraction;

    /// <summary>
    /// Dialog message from the last UpdateErrorLine; empty means no validation error was found.
    /// </summary>
    private string _errorMessageText = string.Empty;

    private bool _enabled = true;

    public SelectFractionWidget()
    {
    }

    public event Action FractionChanged;

    public event Action PlayGamePressed;

    public FractionType Fraction
    {
      get
      {
        return _fraction;
      }

      // Acts only on a real change, so setting the same fraction again neither replays the
      // animation nor revalidates.
      set
      {
        if(_fraction != value)
        {
          _fraction = value;
          _selDoct.Checked = _fraction == FractionType.Doctrine;
          _selAdornian.Checked = _fraction == FractionType.Adorn;

          if(_selDoct.Checked)
            SelectFractionAnimations.PlaySelectFractionBtnAnimation(_selDoct);

          if(_selAdornian.Checked)
            SelectFractionAnimations.PlaySelectFractionBtnAnimation(_selAdornian);

          Flash.Utils.EventHelper.Invoke(FractionChanged);
          UpdateErrorLine();
        }
      }
    }

    public string PlayerName
    {
      get
      {
        return _txtPlayerName.Text;
      }
    }

    public bool Enabled
    {
      get
      {
        return _enabled;
      }

      set
      {
        _enabled = value;
        _selDoct.Enabled = _enabled;
        _selAdornian.Enabled = _enabled;
        _txtPlayerName.Enabled = _enabled;
      }
    }

    /// <summary>
    /// Reads the same field as PlayerName. The setter also focuses the input and revalidates.
    /// </summary>
    public string Nickname
    {
      get
      {
        return _txtPlayerName.Text;
      }

      set
      {
        _txtPlayerName.Text = value;
        _txtPlayerName.SetFocus();
        UpdateErrorLine();
      }
    }


    protected override void Init()
    {
      base.Init();

      _animationWait.Visible = false;

      _txtChooseSide.Text = TextResources.LoginScreen_ChooseSideTitle;
      _playerNameLabel.Text = TextResources.LoginScreen_PlayerNameLabel;
      _btnStartGame.Text = TextResources.LoginScreen_PlayGameButton;

      // AutoCheck is off; the Click handlers below go through Fraction, whose setter assigns
      // Checked on both buttons.
      _selDoct.AutoCheck = false;
      _selAdornian.AutoCheck = false;

      _btnStartGame.Click += OnPlayGameClicked;
      _selAdornian.Click += (s, a) => Fraction = FractionType.Adorn;
      _selDoct.Click += (s, a) => Fraction = FractionType.Doctrine;

      _txtPlayerName.TextChanged += OnTextChanged;
      _txtPlayerName.SetFocus();

      // The error line starts empty, so no error is shown until the text changes or a fraction is
      // picked.
      _txtError.Text = string.Empty;

      _txtDoctLabel.Text = TextResources.SelectrFractionWindowDoctLabel;
      _txtAdornianLabel.Text = TextResources.SelectrFractionWindowAdornianLabel;
    }

    private void OnTextChanged()
    {
      UpdateErrorLine();
    }

    /// <summary>
    /// The fraction check returns early, so name errors appear only once a fraction is chosen.
    /// BadLenght and NameIsEmpty share one pair of messages, and any other result leaves both texts
    /// empty.
    /// </summary>
    private void UpdateErrorLine()
    {
      _errorMessageText = string.Empty;
      _txtError.Text = string.Empty;

      if(Fraction == FractionType.NonFraction)
      {
        _txtError.Text = TextResources.SelectFractionScreenFractionNotSelected;
        _errorMessageText = TextResources.SelectFractionNotSelectedMessage;
        return;
      }

      switch(UserValidation.CheckFullName(PlayerName))
      {
        case UserValidationResult.UnallowedChars:
          _txtError.Text = TextResources.LoginScreen_InvalidPlayerName;
          _errorMessageText = TextResources.SelectFractionWrongSymbols;
          break;
        case UserValidationResult.BadLenght:
        case UserValidationResult.NameIsEmpty:
          _txtError.Text = TextResources.SelectFractionScreenBadLenght;
          _errorMessageText = TextResources.SelectFractionWrongSymbolCount;
          break;
      }
    }

    private void OnPlayGameClicked(object sender, MouseEvent e)
    {
      UpdateErrorLine();
      var message = string.Empty;

      if(!string.IsNullOrEmpty(_errorMessageText))
        message = _errorMessageText;

      // The name counts as censored when filtering changes it. Because this message is assigned
      // last, it replaces any validation message.
      if(_filter.FilterText(_txtPlayerName.Text) != _txtPlayerName.Text)
        message = TextResources.AccountInputedNickIsUncensored;

      if(!string.IsNullOrEmpty(message))
      {
        DispatchEvent(new ShowDialogEvent(new OkDialogState(message), 
          WindowManager.WindowPriority.Important));
        return;
      }

      Flash.Utils.EventHelper.Invoke(PlayGamePressed);
    }

    /// <summary>
    /// Only SelectFraction shows the button; loading hides it and starts the wait animation, and
    /// NameConfirmation hides it. Other states leave the button's visibility as it was, and the
    /// wait animation is visible only while loading.
    /// </summary>
    public void SetPlayButtonState(SelectFractionDispatcher.SelectFractionState selectFractionState)
    {
      _animationWait.Visible = selectFractionState == SelectFractionDispatcher.SelectFractionState.SelectFractionResponseLoading;

      if(selectFractionState == SelectFractionDispatcher.SelectFractionState.SelectFraction)
        _btnStartGame.Visible = true;

      if(selectFractionState == SelectFractionDispatcher.SelectFractionState.SelectFractionResponseLoading)
      {
        _btnStartGame.Visible = false;
        _animationWait.Play();
      }

      if(selectFractionState == SelectFractionDispatcher.SelectFractionState.NameConfirmation)
        _btnStartGame.Visible = false;
    }

    /// <summary>
    /// True when a name has been typed, the widget is enabled and a fraction has been chosen.
    /// </summary>
    private bool CanPlayGame
    {
      get
      {
        return _txtPlayerName.Text != string.Empty
          && _enabled 
          && _fraction != FractionType.NonFraction;
      }
    }
  }
}
