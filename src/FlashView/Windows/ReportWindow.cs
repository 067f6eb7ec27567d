/*
 * Lets the user report another player. Prepare stores the target, and OnOpened refreshes the
 * remaining-report counter and fills the reason combobox from ReportTypes. The report button
 * dispatches ReportPlayerEvent with the player id, the selected reason key and the entered text.
 * It then passes a confirmation text to SystemMessage and closes. The button is enabled only while
 * the current report count is above zero.
 */
using System;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Controls;
using FlashView.Controls.Chat;
using FlashView.Events;
using FlashView.Utils;
using UILocalization;
using UnityEngine;
using TextAlignment = Flash.TextAlignment;
using ViewModel.Entities;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Windows
{
	class ReportWindow : GameScreenWindow, IForceEventDispathcer, ITopMostWindow
	{
		[Bind("report_btn")] readonly TextButton _reportBtn = new TextButton();
		[Bind("cancel_btn")] readonly TextButton _cancelBtn = new TextButton();
		[Bind("combobox")] readonly FlashView.Controls.ComboBox<int> _comboBox = new FlashView.Controls.ComboBox<int> { IsLeftTextAlignment = true };
		[Bind("hintChoose_txt")] readonly TextField _hintChooseTxt = new TextField();
		[Bind("hint_txt")] readonly TextField _hintTxt = new TextField();
		[Bind("title_txt")] readonly TextField _titleTxt = new TextField();
		[Bind("nickname_txt")] readonly TextField _nicknameTxt = new TextField();
		[Bind("count_txt")] readonly TextField _countTxt = new TextField();
		[Bind("input_txt")] readonly InputTextControl _inputTxt = new InputTextControl();
		[Bind("scroll")] readonly Flash.Controls.ScrollBar _scroll = new Flash.Controls.ScrollBar();
		[Bind("counterIcon")] readonly MovieClip _counterIcon = new MovieClip();

		long _playerId;
		string _playerName;
		readonly LordViewModel _lordViewModel;
		/// <summary>
		/// Receives the formatted confirmation text after a report is sent.
		/// </summary>
		public Action<string> SystemMessage;

		public ReportWindow(LordViewModel lordViewModel)
		{
			_lordViewModel = lordViewModel;
			_lordViewModel.ReportCountChanged += OnReportCountChanged;
		}

		/// <summary>
		/// Lets outside code raise an event through this window's own DispatchEvent.
		/// </summary>
		void IForceEventDispathcer.ForceDispatchEvent<T>(T evt)
		{
			this.DispatchEvent(evt);
		}

		protected override void Init()
		{
			base.Init();
			Visible = false;
			_reportBtn.Text = TextResources.ReportWindow_Complain;
			_cancelBtn.Text = TextResources.ReportWindow_Cancel;
			_hintChooseTxt.Text = TextResources.ReportWindow_HintChoose;
			_hintTxt.Text = TextResources.ReportWindow_Hint;
			_titleTxt.Text = TextResources.ReportWindow_Header;
			_inputTxt.EmptyText = TextResources.ReportWindow_WannaComplain;
			_inputTxt.Align = TextAlignment.TopLeft;

			SystemTooltipHelper.AddSystemTooltip(_countTxt, TextResources.ReportWindow_CounterTooltip, this);
			SystemTooltipHelper.AddSystemTooltip(_counterIcon, TextResources.ReportWindow_CounterTooltip, this);

            // The initial height becomes the minimum before AutoHeight is turned on, so the input
            // grows with its text but does not shrink below its layout size.
            _inputTxt.MinHeight = _inputTxt.Height;
			_inputTxt.AutoHeight = true;
			_inputTxt.CarriageColor = Color.white;
			_inputTxt.TextFieldType = TextFieldType.Input;
			_inputTxt.MultilineText = true;
			_inputTxt.OnCarriagePositionChanged += OnCarriagePositionChanged;
			_inputTxt.UpdateLocalBounds();

			_cancelBtn.Click += OnCancelClick;
			_reportBtn.Click += OnReportClick;

			_scroll.ScrollableItem = _inputTxt;
			// Scroll step of one text line: for example, a 100-pixel input showing 5 lines gives
			// 20.
			_scroll.LineHeight = (int)_inputTxt.Height / _inputTxt.LineCount;
		}

		/// <summary>
		/// Stores the report target and clears the previous text; OnReportClick reads these fields.
		/// </summary>
		public void Prepare(long playerId, string playerName)
		{
			_playerId = playerId;
			_playerName = playerName;
			_nicknameTxt.Text = _playerName;
			_inputTxt.Text = string.Empty;
		}

		public override void OnOpened()
		{
			base.OnOpened();
			OnReportCountChanged();
			InitCombobox();
		}

		void OnReportCountChanged()
		{
			_reportBtn.Enabled = _lordViewModel.CurrentReportsCount > 0;
			// Shown as current over maximum, for example "2/5".
			_countTxt.Text = _lordViewModel.CurrentReportsCount + "/" + _lordViewModel.MaxReportsCount;
		}

		void OnCarriagePositionChanged(Vector2 position)
		{
			// Scrolls just enough to keep the caret visible, from its top (position.y minus
			// CarriageHeight) to position.y.
			_scroll.ScrollToCoverFragment(position.y - _inputTxt.CarriageHeight, position.y);
		}

		void OnReportClick(object sender, MouseEvent e)
		{
			// SelectedElement is the int key of the chosen reason from ReportTypes.Types.
			this.DispatchEvent(new ReportPlayerEvent(new ReportPlayer(_playerId, _comboBox.SelectedElement, _inputTxt.Text)));
			EventHelper.Invoke(SystemMessage, String.Format(TextResources.ReportWindow_CoplainSent, _playerName));
			Close();
		}

		void OnCancelClick(object sender, MouseEvent e)
		{
			Close();
		}

		/// <summary>
		/// Инициализация комбобокса
		/// </summary>
		void InitCombobox()
		{
			_comboBox.SetDownDirectionCombo();
			// Each entry's value and key go to AddElement, and the first item becomes the
			// selection.
			foreach (var item in _lordViewModel.ReportTypes.Types)
			{
				_comboBox.AddElement(item.Value, item.Key);
			}
			_comboBox.SelectedElement = _comboBox.Items.FirstOrDefault();
		}
	}
}
