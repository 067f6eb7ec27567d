/*
 * Shows one quest objective as a row with its text, an optional progress counter, a completion
 * mark and quick-action and skip buttons, and raises the row's objective through SkipButtonClick
 * or QuickActionClick. SetObjective decides visibility from the completed and required counts,
 * then UpdateLayout sizes the frame around the text and centres the buttons, the mark and the text
 * in it.
 */
using System;
using Flash;
using Flash.Controls;
using Flash.Utils;
using UILocalization;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Entities.Quests;

namespace FlashView.Controls.QuestControls
{
	public class QuestObjectiveControl : Control
	{
		public event Action<QuestObjective> SkipButtonClick;
		public event Action<QuestObjective> QuickActionClick;

		[Bind("counterBack")]
		private readonly Control _counterBack = new Control();

		[Bind("counter_txt")]
		private readonly TextField _txtCounter = new TextField();

		[Bind("text")]
		private readonly TextField _txtObjective = new TextField();

		[Bind("checkBack")]
		private readonly Control _complete = new Control();

		[Bind("accept_btn")]
		private readonly TextButton _btnQuickAction = new TextButton();

		[Bind("skip_btn")]
		private readonly BuyButton _btnSkip = new BuyButton();

		[Bind("frame")]
		private readonly MovieClip _back = new MovieClip();

		[Bind("frame2")]
		private readonly MovieClip _readyObjectiveBack = new MovieClip();

		private QuestObjective _questObjective;
		private float _bottomYOffset;
		private float _btnSkipStartY;
		private float _btnQuickActionStartY;
		private float _backStartHeight;
		private float _startTextPosition;

		protected override void Init()
		{
			base.Init();
			_btnSkip.Click += OnSkipButtonClick;
			_btnQuickAction.Click += OnQuickActionButtonClick;
			// The text's designed Y serves as both the top margin and the bottom margin in
			// UpdateLayout.
			_startTextPosition = _bottomYOffset = _txtObjective.Y;
			_txtObjective.AutoHeight = true;
			_btnSkipStartY = _btnSkip.Y;
			_btnQuickActionStartY = _btnQuickAction.Y;
			_backStartHeight = _back.Height;
			_txtCounter.AutoWidth = true;
		}

		private void OnQuickActionButtonClick(object sender, MouseEvent e)
		{
			// Before the first SetObjective there is no objective, so clicks raise nothing.
			if (_questObjective == null) return;
			EventHelper.Invoke(QuickActionClick, _questObjective);
		}

		private void OnSkipButtonClick(object sender, MouseEvent e)
		{
			if (_questObjective == null) return;
			EventHelper.Invoke(SkipButtonClick, _questObjective);
		}

		public void SetObjective(QuestObjective questObjective)
		{
			_questObjective = questObjective;
			// Both buttons show only while completed is below required; for example, 2 of 3 with
			// quick-action text shows the quick action, while 3 of 3 shows the mark and hides the
			// frame.
			_btnQuickAction.Visible = questObjective.CompletedObjectiveCout < questObjective.RequiredObjectiveCout && !string.IsNullOrEmpty(questObjective.QuickActionText);
			_btnSkip.Visible = questObjective.CanSkip && questObjective.CompletedObjectiveCout < questObjective.RequiredObjectiveCout;
			_complete.Visible = questObjective.CompletedObjectiveCout >= questObjective.RequiredObjectiveCout;
			_back.Visible = !_complete.Visible;
			// The counter appears only for objectives needing more than one unit with ShowProgress
			// set.
			_counterBack.Visible = _txtCounter.Visible = questObjective.RequiredObjectiveCout > 1 && questObjective.ShowProgress;
			_btnSkip.Text = TextResources.QuestObjectivesPassButton;
			_btnSkip.SetPrice(questObjective.SkipPrice);
			_btnQuickAction.Text = questObjective.QuickActionText;
			_txtObjective.Text = string.Empty;
			_txtObjective.SetFormatedText(questObjective.ObjectiveText);
			// Completed is capped at required, so 7 of 5 shows 5/5.
			_txtCounter.Text = (questObjective.CompletedObjectiveCout > questObjective.RequiredObjectiveCout ? questObjective.RequiredObjectiveCout : questObjective.CompletedObjectiveCout) + "/" + questObjective.RequiredObjectiveCout;
			_counterBack.Width = _txtCounter.Width;
			UpdateLayout();
			_complete.Y = (_back.Height - _complete.Height) / 2f;
		}

		private void UpdateLayout()
		{
			// With both a skip and a quick action, the designed height and button positions are
			// kept; otherwise the frame wraps the text. Example: text at Y 8 with height 30 gives
			// a frame of 46, and the buttons are centred at (46 minus button height) / 2.
			if (_questObjective.CanSkip && !string.IsNullOrEmpty(_questObjective.QuickActionText))
			{
				_back.Height = _readyObjectiveBack.Height = _backStartHeight;
				_btnSkip.Y = _btnSkipStartY;
				_btnQuickAction.Y = _btnQuickActionStartY;
			}
			else
			{
				_back.Height = _readyObjectiveBack.Height = _startTextPosition + _txtObjective.Height + _bottomYOffset;
				_back.UpdateLocalBounds();
				_btnQuickAction.Y = _btnSkip.Y = (_back.Height - _btnQuickAction.Height) / 2f;
			}
			_complete.Y = (_back.Height - _complete.Height) / 2f;
			UpdateLocalBounds();
			// The text is centred in the frame but never placed above its designed top.
			_txtObjective.Y = (_back.Height - _txtObjective.Height) / 2f;
			if (_txtObjective.Y < _startTextPosition)
			{
				_txtObjective.Y = _startTextPosition;
			}
		}

		/// <summary>
		/// QuestControl calls this for each shown row whenever the lord's resources change.
		/// </summary>
		public void SetLordResources(ResourcePack resources)
		{
			_btnSkip.SetCash(resources);
		}
	}
}
