/*
 * Options window that edits display, sound and gameplay settings held by PerformanceController.
 * Resolution, quality and window mode are staged: combo and checkbox changes only run
 * GraphicSettingChanged, which enables Apply and Cancel when the staged values differ from the
 * applied ones, and OnApplyClick writes, applies and saves them. Every other checkbox and slider
 * writes its setting directly, then applies and saves at once. _currentResolution and
 * _currentGraphic hold the last applied selections so that Cancel can restore the combos.
 * Subscriptions to PerformanceController and the view models keep the checkboxes in step with
 * changes made elsewhere.
 */
using System;
using System.Collections.Generic;
using Flash;
using Flash.Controls;
using FlashView.Controls;
using FlashView.Events;
using CydeRa;
using Render;
using UILocalization;
using UnityEngine;
using ViewModel;
using ViewModel.Models;
using ViewModel.Utils;
using Resolution = UnityEngine.Resolution;
using TextButton = Flash.Controls.TextButton;

namespace FlashView.Windows
{
    internal class OptionsPanel : Control
    {
        [Bind("back")] private readonly Control _backSize = new Control();
        [Bind("video")] private readonly TextField _txtGraff = new TextField();
        [Bind("resolutionText")] private readonly TextField _txtResolution = new TextField();
        [Bind("graphicText")] private readonly TextField _txtGrafQuality = new TextField();
        [Bind("warning")] private readonly TextField _txtWarning = new TextField();
        [Bind("sound")] private readonly TextField _txtSound = new TextField();
        [Bind("sfx")] private readonly TextField _txtSoundVolume = new TextField();
        [Bind("music")] private readonly TextField _txtMusucVolume = new TextField();
        [Bind("voice")] private readonly TextField _txtVoiceVolume = new TextField();
        [Bind("game")] private readonly TextField _txtGameOptions = new TextField();
        [Bind("common")] private readonly TextField _txtCommon = new TextField();

        [Bind("resolution")] private readonly ComboBox<int> _resolutionCombo = new ComboBox<int>();
        [Bind("graphic")] private readonly ComboBox<int> _graphicCombo = new ComboBox<int>();

        [Bind("windowed_tb")] private readonly CheckBox _tbWindowed = new CheckBox();
        [Bind("leftClick_tb")] private readonly CheckBox _tbLeftClick = new CheckBox();
        [Bind("maneoures_tb")] private readonly CheckBox _tbManeouver = new CheckBox();
        [Bind("filthy")] private readonly CheckBox _tbUseBadwordsFilter = new CheckBox();
        [Bind("party")] private readonly CheckBox _tbautoAcceptParty = new CheckBox();

        [Bind("sfx_mc")] private readonly Slider _soundSlider = new Slider();
        [Bind("music_mc")] private readonly Slider _musicSlider = new Slider();
        [Bind("voice_mc")] private readonly Slider _voiceSlider = new Slider();
        [Bind("common_mc")] private readonly Slider _commonSlider = new Slider();

        [Bind("closeBig")] private readonly TextButton _btnCloseBig = new TextButton();
        [Bind("cancel_bt")] private readonly TextButton _btnCancel = new TextButton();
        [Bind("ok_btn")] private readonly TextButton _btnApply = new TextButton();
        /// <summary>
        /// These constants are the values of the quality combo elements and are compared directly
        /// with PerformanceController.GraphicsLevel.
        /// </summary>
        private const int LowQuality = 1;
        private const int MediumQuality = 2;
        private const int HighQuality = 3;
        private readonly LordViewModel _lordViewModel;

        

        /// <summary>
        /// Snapshot of the fullscreen resolutions. Each resolution combo element's value is its
        /// index in this list, so SelectedElement indexes it directly.
        /// </summary>
        private List<Resolution> _resolutions;
        /// <summary>
        /// Index into _resolutions of the last applied resolution, restored by OnCancelClick.
        /// </summary>
        private int _currentResolution;
        private int _currentGraphic;
        private readonly MatchMakingViewModel _matchMakingViewModel;

        public OptionsPanel(LordViewModel lordViewModel, MatchMakingViewModel matchMakingViewModel)
        {
            _lordViewModel = lordViewModel;
            _matchMakingViewModel = matchMakingViewModel;
        }

        public event Action CloseClick;

        protected override void Init()
        {
            base.Init();
            // The panel starts hidden, and showing it is left to the owner.
            Visible = false;
            _soundSlider.ValueChanged += OnSoundChanged;
            _musicSlider.ValueChanged += OnMusicChanged;
            _voiceSlider.ValueChanged += OnVoiceChanged;
            _commonSlider.ValueChanged += OnMasterChanged;

            _tbWindowed.Text = TextResources.OptionsWindowWindowRegime;
            // The checkbox means windowed, so it is the inverse of FullScreenCastle.
            _tbWindowed.Checked = !PerformanceController.FullScreenCastle;

            PerformanceController.FullScreenChanged += OnFullScreenChanged;
            PerformanceController.Changed += OnPerformanceControllerChanged;

            _tbLeftClick.Text = TextResources.OptionsWindowLeftClickLabel;
            _tbLeftClick.Checked = PerformanceController.MoveOnLeftClick;
            _tbLeftClick.CheckedChanged += OnLeftTbChange;
            _tbUseBadwordsFilter.Text = TextResources.OptionsWindow_UseBadwordsFilter;
            _tbUseBadwordsFilter.Checked = PerformanceController.UseBadwordsFilter;
            _tbUseBadwordsFilter.CheckedChanged += OnUseBadWordsClick;
            _tbautoAcceptParty.Text = TextResources.OptionsWindowAutoConfirmBatle;
            _tbautoAcceptParty.TooltipText = TextResources.OptionsWindowAutoConfirmBatleTooltip;
            _tbautoAcceptParty.Checked = PerformanceController.AutoAcceptBattle;
            _tbautoAcceptParty.CheckedChanged += (o, e) => AutoAcceptChanged();
            // Wired and initialised from the saved setting, but kept hidden.
            _tbautoAcceptParty.Visible = false;
            
            // When the window resolution can be edited, toggling the mode reselects the combo
            // entry that matches the resolution of the new mode. Otherwise only the fullscreen
            // resolution is stored, so the combo is disabled while windowed.
            if (PerformanceController.IsWinResolutionEdited())
            {
                _tbWindowed.CheckedChanged += (o, e) => ReInitGraphicSettings(false);
            }
            else
            {
                _tbWindowed.CheckedChanged += (o, e) => _resolutionCombo.Enabled = !_tbWindowed.Checked;
            }
            // This dirty check reads the combo selection, so it is attached after the handlers
            // above that update the selection.
            _tbWindowed.CheckedChanged += (o, e) => GraphicSettingChanged();

            // With AutoCheck off, a click does not toggle the box. It only requests the opposite
            // of the current state, and the box changes when RPGUpdated reports the new Maneuvers
            // value.
            _tbManeouver.AutoCheck = false;
            _tbManeouver.Click += (o, e) => this.DispatchEvent(new ManeuversAcceptedEvent(!_tbManeouver.Checked));

            _resolutionCombo.SetDownDirectionCombo();
            _graphicCombo.SetDownDirectionCombo();
            
            _resolutionCombo.ValueChanged += i => GraphicSettingChanged();
            _graphicCombo.ValueChanged += i => GraphicSettingChanged();
            
            // _resolutions is assigned before any element is added, so any GraphicSettingChanged
            // fired during population can index it.
            SetResolutionCombo();
            SetGraphicQuality();

            // Same rule as the windowed handler above, applied once for the initial state.
            _resolutionCombo.Enabled = PerformanceController.IsWinResolutionEdited() || !_tbWindowed.Checked;

            _btnApply.Click += OnApplyClick;
            _btnCancel.Click += (s, e) => OnCancelClick();
            _btnCloseBig.Click += (s, e) => EventHelper.Invoke(CloseClick);
            _btnCloseBig.ClickSound = "UiClose";

            _btnApply.Text = TextResources.OptionsWindowApplyBtn;
            _btnCloseBig.Text = TextResources.OptionsWindowCloseBtn;
            _btnCancel.Text = TextResources.OptionsWindowCancelBtn;

            _txtGraff.Text = TextResources.OptionsWindowGraphicLabel;
            _txtResolution.Text = TextResources.OptionsWindowGraphicResolution;
            _txtResolution.MultiLine = false;
            _txtGrafQuality.Text = TextResources.OptionsWindowGraphicQuality;
            _txtSound.Text = TextResources.OptionsWindowSoundLabel;
            _txtSoundVolume.Text = TextResources.OptionsWindowFXLevel;
            _txtVoiceVolume.Text = TextResources.OptionsWindowVoiceLevel;
            _txtMusucVolume.Text = TextResources.OptionsWindowMusicLevel;
            _txtCommon.Text = TextResources.OptionsWindowMasterLevel;
            _txtGameOptions.Text = TextResources.OptionsWindowGameLabel;
            _tbManeouver.Text = TextResources.OptionsAgreeManeuver;
            _txtWarning.Visible = false;

            _tbManeouver.TooltipText = TextResources.TooltipOptionsWindowManeures;

            // Set after population, so both buttons start disabled whatever the dirty check
            // decided while the combos were filled.
            _btnCancel.Enabled = false;
            _btnApply.Enabled = false;

            _voiceSlider.SelectedValue = PerformanceController.VoiceLevel;
            _musicSlider.SelectedValue = PerformanceController.MusicLevel;
            _soundSlider.SelectedValue = PerformanceController.FxLevel;
            _commonSlider.SelectedValue = PerformanceController.MasterSoundLevel;
            _tbManeouver.Checked = _lordViewModel.Maneuvers;
            // The maneuver choice is locked while matchmaking is active.
            _tbManeouver.Enabled = !_matchMakingViewModel.IsActive;
            _lordViewModel.RPGUpdated += () => _tbManeouver.Checked = _lordViewModel.Maneuvers;
            _matchMakingViewModel.StateChanged += () => _tbManeouver.Enabled = !_matchMakingViewModel.IsActive;
        }

        public float YOffSet { private get; set; }

        /// <summary>
        /// И для полноэкранного, и для оконного режима выводится список фулскрин, разрешений
        /// </summary>
        private void ReInitGraphicSettings(bool isFirsInit)
        {
            // The saved window resolution is used only when it is editable and the windowed box is
            // checked. In every other case the fullscreen resolution is matched.
            Resolution curResolution = PerformanceController.IsWinResolutionEdited() && _tbWindowed.Checked ? PerformanceController.ResolutionWindow : PerformanceController.Resolution;
            bool b = false;
            // The list is scanned backwards. On first init every entry is added, so the combo
            // shows the list in reverse, and the scan continues past a match. On later calls it
            // stops at the first match. Example: with [800x600, 1024x768, 1920x1080] and current
            // 1024x768, it adds 1920x1080 as 2, then 1024x768 as 1 (selected), then 800x600 as 0.
            for (int i = _resolutions.Count - 1; i >= 0; i--)
            {
                if(isFirsInit) _resolutionCombo.AddElement(_resolutions[i].width + "x" + _resolutions[i].height, i);
                if (_resolutions[i].width == curResolution.width)
                {
                    if (_resolutions[i].height == curResolution.height)
                    {
                        _resolutionCombo.SelectedElement = i;
                        _currentResolution = i;
                        b = true;
                        if (!isFirsInit) break;
                    }
                }
            }
            // If no entry matches, a warning is logged and the first entry of _resolutions (value
            // 0) is selected.
            if (!b)
            {
                CLI.Warning(
                    "Current resolutin {0}x{1} is not in list.",
                    curResolution.width,
                    curResolution.height);
                _resolutionCombo.SelectedElement = 0;
                _currentResolution = 0;
            }
        }

        /// <summary>
        /// Mirrors changes to the immediate settings made outside this panel.
        /// </summary>
        private void OnPerformanceControllerChanged()
        {
            _tbLeftClick.Checked = PerformanceController.MoveOnLeftClick;
            _tbUseBadwordsFilter.Checked = PerformanceController.UseBadwordsFilter;
        }

        /// <summary>
        /// An outside mode switch updates the checkbox, which also runs its CheckedChanged
        /// handlers.
        /// </summary>
        private void OnFullScreenChanged(bool fullScreen)
        {
            _tbWindowed.Checked = !fullScreen;
        }

        /// <summary>
        /// Elements are added from high to low, and the selection is set from the applied
        /// GraphicsLevel value.
        /// </summary>
        private void SetGraphicQuality()
        {
            _graphicCombo.AddElement(TextResources.OptionsWindowHighQuality, HighQuality);
            _graphicCombo.AddElement(TextResources.OptionsWindowMediumQuality, MediumQuality);
            _graphicCombo.AddElement(TextResources.OptionsWindowLowQuality, LowQuality);

            _graphicCombo.SelectedElement = PerformanceController.GraphicsLevel;
            _currentGraphic = PerformanceController.GraphicsLevel;
        }

        private void SetResolutionCombo()
        {
            _resolutions = new List<Resolution>(PerformanceController.GetFullScreenResolutions());
            // With a single resolution, matching is skipped and that entry is selected even if it
            // differs from the current one.
            if (_resolutions.Count == 1)
            {
                _resolutionCombo.AddElement(_resolutions[0].width + "x" + _resolutions[0].height, 0);
                _resolutionCombo.SelectedElement = 0;
                _currentResolution = 0;
                return;
            }
            ReInitGraphicSettings(true);
        }

        /// <summary>
        /// Apply and Cancel are enabled when the staged mode or quality differs from the applied
        /// one, or when the selected resolution differs from the one in effect for the currently
        /// applied mode. In windowed mode, without an editable window resolution, a resolution
        /// change alone enables nothing. Example: applied fullscreen 1920x1080 and selected
        /// 1024x768 enables both buttons.
        /// </summary>
        private void GraphicSettingChanged()
        {
            int i = _resolutionCombo.SelectedElement;
            int j = _graphicCombo.SelectedElement;
            if (PerformanceController.FullScreenCastle != !_tbWindowed.Checked ||
                PerformanceController.GraphicsLevel != j ||
                (PerformanceController.FullScreenCastle && _resolutions[i].width != PerformanceController.Resolution.width) ||
                (PerformanceController.FullScreenCastle && _resolutions[i].height != PerformanceController.Resolution.height) ||
                (PerformanceController.IsWinResolutionEdited() && !PerformanceController.FullScreenCastle && _resolutions[i].width != PerformanceController.ResolutionWindow.width) ||
                (PerformanceController.IsWinResolutionEdited() && !PerformanceController.FullScreenCastle && _resolutions[i].height != PerformanceController.ResolutionWindow.height)
                )
            {
                _btnCancel.Enabled = true;
                _btnApply.Enabled = true;
            }
            else
            {
                _btnCancel.Enabled = false;
                _btnApply.Enabled = false;
            }
        }

		/// <summary>
		/// The hidden auto-accept checkbox is not staged: it applies and saves immediately.
		/// </summary>
		private void AutoAcceptChanged()
		{
			PerformanceController.AutoAcceptBattle = _tbautoAcceptParty.Checked;
			PerformanceController.ApplySettings();
			PerformanceController.SaveSettings();
		}

        /// <summary>
        /// Staged values are committed here. In windowed mode the selected resolution is stored
        /// only if the window resolution is editable, and otherwise _currentResolution keeps its
        /// previous value.
        /// </summary>
        private void OnApplyClick(object sender, MouseEvent e)
        {
            PerformanceController.GraphicsLevel = _graphicCombo.SelectedElement;
            PerformanceController.FullScreenCastle = !_tbWindowed.Checked;
            _currentGraphic = PerformanceController.GraphicsLevel;
            if (PerformanceController.FullScreenCastle)
            {
                PerformanceController.Resolution = new Resolution
                {
                    width = _resolutions[_resolutionCombo.SelectedElement].width,
                    height = _resolutions[_resolutionCombo.SelectedElement].height
                };
                _currentResolution = _resolutionCombo.SelectedElement;
            }
            else
            {
                if (PerformanceController.IsWinResolutionEdited())
                {
                    PerformanceController.ResolutionWindow = new Resolution
                    {
                        width = _resolutions[_resolutionCombo.SelectedElement].width,
                        height = _resolutions[_resolutionCombo.SelectedElement].height
                    };
                    _currentResolution = _resolutionCombo.SelectedElement;
                }
            }

            // The buttons are disabled before applying, because the staged values now match the
            // applied ones.
            _btnCancel.Enabled = false;
            _btnApply.Enabled = false;
            
            PerformanceController.ApplySettings();
            PerformanceController.SaveSettings();
        }

        /// <summary>
        /// Public so owners can revert pending edits, for example on close. Only the staged
        /// controls are reset, because the immediate settings are already saved.
        /// </summary>
        public void OnCancelClick()
        {
            _resolutionCombo.SelectedElement = _currentResolution;
            _graphicCombo.SelectedElement = _currentGraphic;
            _tbWindowed.Checked = !PerformanceController.FullScreenCastle;
            _btnApply.Enabled = false;
            _btnCancel.Enabled = false;
        }

        /// <summary>
        /// These settings are not staged, so Apply and Cancel do not affect them.
        /// </summary>
        private void OnLeftTbChange(object sender, EventArgs e)
        {
            PerformanceController.MoveOnLeftClick = _tbLeftClick.Checked;
            PerformanceController.ApplySettings();
            PerformanceController.SaveSettings();
        }

        private void OnUseBadWordsClick(object sender, EventArgs e)
        {
            PerformanceController.UseBadwordsFilter = _tbUseBadwordsFilter.Checked;
            PerformanceController.ApplySettings();
            PerformanceController.SaveSettings();
        }

        /// <summary>
        /// The level is updated on every slider change for live feedback, but it is applied and
        /// saved only when the handler receives true.
        /// </summary>
        private void OnVoiceChanged(bool isMouseUp)
        {
            PerformanceController.VoiceLevel = _voiceSlider.SelectedValue;
            if (!isMouseUp) return;
            PerformanceController.ApplySettings();
            PerformanceController.SaveSettings();
        }

        private void OnMusicChanged(bool isMouseUp)
        {
            PerformanceController.MusicLevel = _musicSlider.SelectedValue;
            if (!isMouseUp) return;
            PerformanceController.ApplySettings();
            PerformanceController.SaveSettings();
        }

        private void OnSoundChanged(bool isMouseUp)
        {
            PerformanceController.FxLevel = _soundSlider.SelectedValue;
            if (!isMouseUp) return;
            CLI.Debug("OnSoundChanged!");
            PerformanceController.ApplySettings();
            PerformanceController.SaveSettings();
        }

        /// <summary>
        /// Same pattern as the other sliders, for the master volume.
        /// </summary>
        private void OnMasterChanged(bool isMouseUp)
        {
            PerformanceController.MasterSoundLevel = _commonSlider.SelectedValue;
            if (!isMouseUp) return;
            PerformanceController.ApplySettings();
            PerformanceController.SaveSettings();
        }
    }
}
