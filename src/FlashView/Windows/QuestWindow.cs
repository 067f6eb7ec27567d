/*
 * Shows the quest held in QuestViewModel.ActiveQuest in one of three panels (dialog, objectives or
 * reward), picking the panel from the quest state whenever the active quest or its parameters
 * change. Finishing objectives leads to the post-quest dialog steps and final decisions, then to
 * the reward panel. The decision index chosen in the dialog is stored until CompleteQuestEvent
 * carries it out. Closing the window clears ActiveQuest, so handlers that close first read the
 * quest beforehand. The window is centred vertically from the height of the visible panel.
 */
using Flash;
using FlashView.Controls.QuestControls;
using FlashView.Events;
using FlashView.Screens;
using ViewModel.Entities.BuildingPlans;
using ViewModel.Entities.Buildings;
using ViewModel.Entities.Quests;
using ViewModel.Models;

namespace FlashView.Windows
{
	class QuestWindow : GameScreenWindow
	{
		readonly QuestViewModel _questViewModel;

		[Bind("dialog_pnl")]
		readonly QuestDialog _dialog;

		[Bind("quest_pnl")]
		readonly QuestControl _objectives;

		[Bind("reward_pnl")]
		readonly QuestRewardControl _rewards;

		/// <summary>
		/// Final decision picked in the post-quest dialog; reset to 0 on every active quest change
		/// and sent with CompleteQuestEvent.
		/// </summary>
		int _decisionIndex;

		public QuestWindow(QuestViewModel questViewModel, LordViewModel lordViewModel, ScriptPlayer scriptPlayer, EventsViewModel events)
		{
			_objectives = new QuestControl(lordViewModel, events);
			_dialog = new QuestDialog(scriptPlayer);
			_rewards = new QuestRewardControl(lordViewModel);

			_questViewModel = questViewModel;
			// Both events go to one handler, so a change of parameters rebuilds the panels just as
			// a new quest does.
			_questViewModel.ActiveQuestChanged += OnActiveQuestChanged;
			_questViewModel.ActiveQuestParamsChanged += OnActiveQuestChanged;

			PutOpaqueLayerRightBeneath = true;
		}

		public override MainPanelType PanelToOpen
		{
			get { return MainPanelType.Quest; }
		}

		public float YOffSet { get; set; }

		protected override void Init()
		{
			base.Init();

			// The reward panel appears only through ShowRewards.
			_rewards.Visible = false;

			_objectives.FinishObjectives += OnFinishObjectives;
			_objectives.QuickAction += OnQuickAction;
			_dialog.DecisionSelected += OnDecisionSelected;
			_dialog.EndDialog += OnEndDialog;
			// Collecting the reward completes the quest; cancelling only closes, with no
			// CompleteQuestEvent.
			_rewards.CollectReward += CompleteQuest;
			_rewards.CancelReward += Close;
		}

		void OnQuickAction(ViewModel.Entities.Quests.Quest quest, QuestObjective objective)
		{
			// Close clears ActiveQuest in OnClosed, but the event uses the quest passed in, so the
			// order is harmless here.
			Close();
			this.DispatchEvent(new QuestQuickActionEvent(quest, objective));
		}

		void OnDecisionSelected(int decisionIndex)
		{
			_decisionIndex = decisionIndex;
			ShowRewards(_questViewModel.ActiveQuest);
		}

		/// <summary>
		/// A quest that is not yet completed just closes the window. A completed quest with no post
		/// steps and no final decisions skips the dialog and goes through OnEndDialog to the
		/// rewards. Otherwise the dialog replaces the objectives.
		/// </summary>
		void OnFinishObjectives()
		{
			if (_questViewModel.ActiveQuest == null)
				return;

			if (_questViewModel.ActiveQuest.State != QuestState.Completed)
			{
				Close();
				return;
			}

			if (_questViewModel.ActiveQuest.PostSteps.Count == 0 && _questViewModel.ActiveQuest.FinalDesicions.Count == 0)
			{
				OnEndDialog();
				return;
			}

			_dialog.Reset();
			_dialog.ShowDialogSteps(_questViewModel.ActiveQuest.PostSteps, _questViewModel.ActiveQuest.FinalDesicions);
			_dialog.Visible = true;
			_objectives.Visible = false;
			SetWindowPosition();
		}

		/// <summary>
		/// Called when the dialog ends: an available quest is accepted, a completed one shows its
		/// reward, and any other state does nothing.
		/// </summary>
		void OnEndDialog()
		{
			var quest = _questViewModel.ActiveQuest;
			if (quest == null)
				return;

			switch (quest.State)
			{
				case QuestState.Available:
					this.DispatchEvent(new AcceptQuestEvent(quest));
					break;
				case QuestState.Completed:
					ShowRewards(quest);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// A quest with no Reward completes at once; otherwise dialog sounds are stopped before the
		/// reward panel replaces the other panels.
		/// </summary>
		void ShowRewards(ViewModel.Entities.Quests.Quest quest)
		{
			if (quest.Reward == null)
			{
				CompleteQuest();
				return;
			}

			_objectives.Visible = false;
			_dialog.Visible = false;
			_dialog.StopAllSounds();
			_rewards.Visible = true;
			_rewards.ShowReward(quest);
		}

		void CompleteQuest()
		{
			// Read before Close, because OnClosed sets ActiveQuest to null.
			var quest = _questViewModel.ActiveQuest;
			Close();
			this.DispatchEvent(new CompleteQuestEvent(quest, _decisionIndex));
		}

		void OnActiveQuestChanged()
		{
			if (_questViewModel.ActiveQuest == null)
				return;

			_dialog.Reset();

			var quest = _questViewModel.ActiveQuest;

			// All panels are hidden first so that exactly the one chosen below is shown.
			_objectives.Visible = false;
			_dialog.Visible = false;
			_rewards.Visible = false;
			_decisionIndex = 0;

			switch (quest.State)
			{
				case QuestState.Available:
					_dialog.Visible = quest.PreSteps.Count != 0;
					_dialog.ShowDialogSteps(quest.PreSteps);
					break;
				case QuestState.Started:
					_objectives.Visible = true;
					_objectives.SetQuest(_questViewModel.ActiveQuest);
					break;
				case QuestState.Completed:
					// Auto-completed quests that have objectives show the objectives first;
					// finishing them leads on through OnFinishObjectives.
					if (quest.IsAutoCompleted && quest.Objectives.Count != 0)
					{
						_objectives.Visible = true;
						_objectives.SetQuest(_questViewModel.ActiveQuest);
					}
					else
					{
						// Without post steps or final decisions there is no dialog, and
						// OnEndDialog goes straight to the reward.
						_dialog.Visible = quest.PostSteps.Count != 0 || quest.FinalDesicions.Count != 0;
						if (_dialog.Visible)
						{
							_dialog.ShowDialogSteps(quest.PostSteps, quest.FinalDesicions);
						}
						else
						{
							OnEndDialog();
						}

						break;
					}

					break;
			}

			SetWindowPosition();
		}

		/// <summary>
		/// An available quest is accepted at once when it has no pre steps or no objectives. A
		/// completed quest that is not auto-completed with objectives is passed to
		/// OnFinishObjectives.
		/// </summary>
		public override void OnOpened()
		{
			var quest = _questViewModel.ActiveQuest;
			if (quest == null)
			{
				Close();
				return;
			}

			switch (quest.State)
			{
				case QuestState.Available:
					if (quest.PreSteps.Count == 0 || quest.Objectives.Count == 0)
						this.DispatchEvent(new AcceptQuestEvent(quest));
					break;
				case QuestState.Completed:
					if (quest.IsAutoCompleted && quest.Objectives.Count != 0)
					{
						_objectives.Visible = true;
						_objectives.SetQuest(_questViewModel.ActiveQuest);
					}
					else
					{
						OnFinishObjectives();
						break;
					}

					break;
				default:
					break;
			}
		}

		public override void OnClosed()
		{
			_dialog.StopAllSounds();
			_questViewModel.ActiveQuest = null;
		}

		/// <summary>
		/// Esc moves the quest on instead of closing: it scrolls the dialog to its end, collects
		/// the reward, or finishes the objectives, in that order of checks.
		/// </summary>
		public override void CloseOnEsc()
		{
			if (_dialog.Visible)
			{
				_dialog.ScrollToTheEnd();
				return;
			}

			if (_rewards.Visible)
			{
				CompleteQuest();
				return;
			}

			if (_objectives.Visible)
			{
				OnFinishObjectives();
				return;
			}

			base.CloseOnEsc();
		}

		protected override void OnLayout(int width, int height)
		{
			base.OnLayout(width, height);
			SetWindowPosition();
		}

		/// <summary>
		/// Bounds are refreshed first so the heights are current. The dialog height is used
		/// whenever the objectives are hidden. For example, a screen height of 1080, a YOffSet of
		/// 80 and a panel of 600 give Y = (1080 - 80 - 600) / 2 = 200. A taller panel is clamped to
		/// Y = 0.
		/// </summary>
		void SetWindowPosition()
		{
			_objectives.UpdateLocalBounds();
			_dialog.UpdateLocalBounds();
			float windowHeigh = _objectives.Visible ? _objectives.Height : _dialog.Height;
			Y = (UnityEngine.Screen.height - YOffSet - windowHeigh) / 2;
			if (Y < 0)
				Y = 0;
		}
	}
}
