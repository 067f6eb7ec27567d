/*
 * Settings window with an options tab and a key-bindings tab. OnTabChanged records the current tab
 * and keeps only its panel visible and its tab checked. The close button and Esc both close the
 * window. When the options tab is current, they also save performance settings and call the
 * options panel's cancel handler. Esc first opens the Esc menu, and both panels' own close clicks
 * take the Esc path. Layout uses the bound background's size.
 */
using System.Collections.Generic;
using Flash;
using Flash.Controls;
using Render;
using UnityEngine;
using FlashView.Controls.Binds;
using FlashView.Events;
using ViewModel.Models;

namespace FlashView.Windows
{
	internal class OptionsWindow:GameScreenWindow, ITopMostWindow
	{
		private const int LowQuality =1;
		private const int MediumQuality =2;
		private const int HighQuality =3;
		public OptionsWindow(LordViewModel lordViewModel, MatchMakingViewModel matchMakingViewModel, BindsViewModel bindsViewModel)
		{
			_optionsPanel = new OptionsPanel(lordViewModel, matchMakingViewModel);
			_bindsPannel = new BindsPannel(bindsViewModel);
		}

		[Bind("back")]
		private readonly Control _backSize = new Control();

		[Bind("options_tab")]
		readonly ToggleTextButton _optionsTab = new ToggleTextButton();
		[Bind("shortcuts_tab")]
		readonly ToggleTextButton _shortcutsTab = new ToggleTextButton();

		[Bind("options_pnl")]
		private readonly OptionsPanel _optionsPanel;
		[Bind("shortcuts_pnl")]
		private readonly BindsPannel _bindsPannel;

		private List<Resolution> _resolutions;
		private int _currentResolution;
		private int _currentGraphic;

		public float YOffSet { private get; set; }

		private enum CurrentPannelType
		{
			Options,
			Binds
		}

		private CurrentPannelType _currentPannelType;

		protected override void Init()
		{
			base.Init();
			Visible = false;
			_optionsTab.AutoCheck = false;
			// AutoCheck is off so a click does not toggle a tab by itself. OnTabChanged sets
			// Checked on both tabs.
			_shortcutsTab.AutoCheck = false;
			_optionsTab.Click += (o, s) => OnTabChanged(CurrentPannelType.Options);
			_shortcutsTab.Click += (o, s) => OnTabChanged(CurrentPannelType.Binds);
			// The window always starts on the options tab.
			OnTabChanged(CurrentPannelType.Options);
			_optionsTab.Text = UILocalization.TextResources.OptionsWindowHeader;
			_shortcutsTab.Text= UILocalization.TextResources.OptionsWindowKeysTab;
			// Closing from either panel behaves like Esc, so the Esc menu is reopened.
			_optionsPanel.CloseClick += CloseOnEsc;
			_bindsPannel.CloseClick += CloseOnEsc;
		}

		private void OnTabChanged(CurrentPannelType currentPannelType)
		{
			_currentPannelType = currentPannelType;
			_shortcutsTab.Checked = _bindsPannel.Visible = currentPannelType == CurrentPannelType.Binds;
			_optionsTab.Checked = _optionsPanel.Visible = currentPannelType == CurrentPannelType.Options;
		}

		protected override void OnClose(object sender, MouseEvent e)
		{
			Close();
			// Saving and cancelling run after Close and only for the options tab. Closing from the
			// bindings tab skips both.
			if(_currentPannelType == CurrentPannelType.Options)
			{
				PerformanceController.SaveSettings();
				_optionsPanel.OnCancelClick();
			}
		}

		public override void CloseOnEsc()
		{
			// Если открыто окно опций, то при нажатии на esc меню должно открыться после закрытия опций
			DispatchEvent(new WindowEvent<EscMenuWindow>(WindowActionType.Open));
			Close();
			if(_currentPannelType == CurrentPannelType.Options)
			{
				PerformanceController.SaveSettings();
				_optionsPanel.OnCancelClick();
			}
		}

		protected override void OnLayout(int width, int height)
		{
			base.OnLayout(width, height);
			// Centring uses the background control's size instead of the window's own Width and
			// Height.
			X = (width - _backSize.Width) / 2;
			Y = (height - YOffSet - _backSize.Height) / 2;
			if(Y < 0)
				Y = 0;
		}
	}
}
