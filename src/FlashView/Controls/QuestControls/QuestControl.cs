/*
 * Shows one quest as a vertical panel: header texts, NPC icon, a list of objective rows, the
 * reward block and an optional next-step button. SetQuest fills every part and swaps the previous
 * objective rows for rows taken from a pool of clones of the hidden template row.
 * OrderElementsPosition then stacks everything under the description, using gaps measured once in
 * Init. A skip click on a row becomes either a skip event or a refill dialog, depending on whether
 * the lord can pay, and resource updates are pushed to every shown row.
 */
using System;
using System.Collections.Generic;
using Flash;
using Flash.Controls;
using Flash.Utils;
using EventHelper = Flash.Utils.EventHelper;
using FlashView.Events;
using FlashView.Windows.DialogStates;
using UILocalization;
using ViewModel;
using ViewModel.Entities.Quests;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Controls.QuestControls
{
	internal class QuestControl : Control, IForceEventDispathcer
	{
		/// <summary>
		/// Raised by both the close button and the next-step button, so listeners cannot tell which
		/// one was pressed.
		/// </summary>
		public event Action FinishObjectives;
		public event Action<Quest, QuestObjective> QuickAction;

		/// <summary>
		/// Vertical gap between stacked objective rows; OrderElementsPosition subtracts it once
		/// again after the last row.
		/// </summary>
		private const float ObjectiveOffset = 3;

		[Bind("textBig")]
		private readonly TextField _txtTitle = new TextField();

		[Bind("textSmall")]
		private readonly TextField _txtQuestLine = new TextField();

		[Bind("text")]
		private readonly TextField _txtDescription = new TextField();

		[Bind("objective_mc")]
		private readonly QuestObjectiveControl _questObjectiveControl = new QuestObjectiveControl();

		[Bind("icon")]
		private readonly ImageBox _icoNpc = new ImageBox();

		[Bind("objectiveComplete")]
		private readonly Control _completeObjective = new Control();

		[Bind("rewardContainer")]
		private QuestRewardContainer _rewardsContainer;

		[Bind("back")]
		private readonly Control _back = new Control();

		[Bind("close_btn")]
		private readonly Button _btnClose = new Button();

		[Bind("reward_btn")]
		private readonly TextButton _btnReward = new TextButton();

		/// <summary>
		/// Rows are clones of the template bound to objective_mc; _visibleItems holds the rows
		/// currently taken from the pool, in objective order.
		/// </summary>
		private readonly ObjectPool<QuestObjectiveControl> _questObjectives;
		private readonly List<QuestObjectiveControl> _visibleItems = new List<QuestObjectiveControl>();

		private float _rewardBlockOffset;
		private float _objectiveTopOffset;
		private float _bottomOffset;
		private Quest _activeQuest;
		private readonly LordViewModel _lordViewModel;
		private float _rewardBtnOffset;
		private readonly EventsViewModel _events;

		public QuestControl(LordViewModel lordViewModel, EventsViewModel events)
		{
			_lordViewModel = lordViewModel;
			_events = events;
			_questObjectives = new ObjectPool<QuestObjectiveControl>(() => DisplayObject.Instantiate(_questObjectiveControl));
			// Each resource update refreshes only the rows currently in _visibleItems.
			_lordViewModel.ResourcesUpdated += OnResourceUpdated;
			_rewardsContainer = new QuestRewardContainer(_lordViewModel);
		}

		/// <summary>
		/// The explicit implementation exposes DispatchEvent through the interface; this control
		/// hands itself to RefillAccountDialogState in OnSkipButtonClick.
		/// </summary>
		void IForceEventDispathcer.ForceDispatchEvent<T>(T evt)
		{
			DispatchEvent(evt);
		}

		protected override void Init()
		{
			base.Init();
			_rewardsContainer.SetVisibleWidth(_back.Width);
			_btnReward.Visible = false;
			_questObjectiveControl.Visible = false;
			_btnReward.Text = TextResources.QuestObjectivesGoNextStep;
			// These four gaps are read from the designed layout, so they must be measured before
			// OrderElementsPosition moves anything; every later SetQuest reuses them.
			_rewardBtnOffset = _btnReward.Y - _rewardsContainer.Y - _rewardsContainer.Height;
			_objectiveTopOffset = _questObjectiveControl.Y - _txtDescription.Y - _txtDescription.Height;
			_rewardBlockOffset = _rewardsContainer.Y - _questObjectiveControl.Y - _questObjectiveControl.Height;
			_bottomOffset = _back.Y + _back.Height - (_rewardsContainer.Y + _rewardsContainer.Height);
			_txtDescription.AutoHeight = true;

			_btnClose.Click += (s, e) => { EventHelper.Invoke(FinishObjectives); };
			_btnReward.Click += (s, e) => { EventHelper.Invoke(FinishObjectives); };
		}

		public void SetQuest(Quest activeQuest)
		{
			_activeQuest = activeQuest;
			_completeObjective.Visible = activeQuest.State == QuestState.Completed;
			_icoNpc.Image = activeQuest.NPC.Icon;
			_txtTitle.Text = activeQuest.Title;
			// With number 2 of 5, the name is followed by a space and the formatted counter in
			// parentheses; with a maximum of 1, only the name and a trailing space remain.
			_txtQuestLine.Text = activeQuest.QuestLineInfo.Name + " " + (activeQuest.QuestLineInfo.MaxNumberInQuestLine > 1
				                                             ? "(" + string.Format(TextResources.QuestLineObjectivesFrom,
				                                                                   activeQuest.QuestLineInfo.NumberInQuestLine,
				                                                                   activeQuest.QuestLineInfo.MaxNumberInQuestLine) + ")"
				                                             : string.Empty);
			_txtDescription.Text = string.Empty;
			_txtDescription.SetFormatedText(activeQuest.Description);
			_rewardsContainer.SetRewards(activeQuest.Reward);
			// This visibility also decides whether OrderElementsPosition reserves room for the
			// button below the rewards.
			_btnReward.Visible = activeQuest.IsAutoCompleted;
			// Old rows must be released and unsubscribed before new ones are taken; otherwise they
			// would stay in _visibleItems and be laid out again.
			ResetObjectives();
			SetQuestObjectives(activeQuest.Objectives);
			OrderElementsPosition();
		}

		private void OrderElementsPosition()
		{
			_txtDescription.UpdateLocalBounds();
			// Example: a description at Y 10 with height 40 and an offset of 5 starts the rows at
			// 55; rows of height 30 and 20 sit at 55 and 88, which leaves nextY at 111.
			var nextY = _txtDescription.Y + _txtDescription.Height + _objectiveTopOffset;
			foreach (var objective in _visibleItems)
			{
				objective.Y = nextY;
				nextY += objective.Height + ObjectiveOffset;
			}
			// Subtracting ObjectiveOffset drops the gap after the last row, so with the numbers
			// above and a _rewardBlockOffset of 6 the rewards go to 114. A hidden reward block is
			// parked at the description bottom, and the button then takes nextY.
			_rewardsContainer.Y = _rewardsContainer.Visible ? nextY - ObjectiveOffset + _rewardBlockOffset : _txtDescription.Y + _txtDescription.Height;
			_btnReward.Y = _rewardsContainer.Visible ? _rewardsContainer.Y + _rewardsContainer.Height + _rewardBtnOffset : nextY;

			// The background ends _bottomOffset below the lowest block, plus the button height and
			// gap when the button is shown; subtracting _back.Y turns that bottom edge into a
			// height.
			_back.Height = (_rewardsContainer.Visible ? _rewardsContainer.Y + _rewardsContainer.Height : nextY) + _bottomOffset - _back.Y + (_btnReward.Visible ? _btnReward.Height + _rewardBtnOffset : 0);
		}

		private void ResetObjectives()
		{
			foreach (var item in _visibleItems)
			{
				// Pooled rows are reused, so the handlers must be removed here; otherwise a row
				// taken again in SetQuestObjectives would raise each handler twice per click.
				_questObjectives.ReleaseObject(item);
				item.Visible = false;
				item.QuickActionClick -= OnQuickActionClick;
				item.SkipButtonClick -= OnSkipButtonClick;
			}

			_visibleItems.Clear();
		}

		private void SetQuestObjectives(IEnumerable<QuestObjective> objectives)
		{
			foreach (var questObjective in objectives)
			{
				var obj = _questObjectives.GetNew();
				obj.SetObjective(questObjective);
				obj.Visible = true;
				obj.QuickActionClick += OnQuickActionClick;
				obj.SkipButtonClick += OnSkipButtonClick;
				_visibleItems.Add(obj);
			}
		}

		private void OnSkipButtonClick(QuestObjective objective)
		{
			// If the lord can pay, the skip is dispatched with the current quest; otherwise a
			// refill dialog for the gold part of the price is requested at important priority.
			if (_lordViewModel.CanBuy(objective.SkipPrice))
				DispatchEvent(new SkipObjectiveEvent(_activeQuest, objective));
			else
				DispatchEvent(new ShowDialogEvent(new RefillAccountDialogState(objective.SkipPrice.Gold, _lordViewModel, _events, this), WindowManager.WindowPriority.Important));
		}

		private void OnQuickActionClick(QuestObjective objective)
		{
			EventHelper.Invoke(QuickAction, _activeQuest, objective);
		}

		private void OnResourceUpdated()
		{
			foreach (var item in _visibleItems)
			{
				item.SetLordResources(_lordViewModel.Resources);
			}
		}
	}
}
