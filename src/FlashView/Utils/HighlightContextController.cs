/*
 * Removes tutorial highlights tied to quests when those quests' objectives become completed or the
 * quests leave the quest list. The controller subscribes to the quest view model's list changes
 * and creates a QuestListener for each added quest. Each listener records objective completion and
 * reports false-to-true transitions. Highlights registered through AddHighlightContext are stored
 * as context/descriptor pairs. Each pair is removed, and its descriptor told to drop the
 * highlight, when a matching objective completes or its quest is removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ViewModel;
using ViewModel.Entities.Quests;
using ViewModel.Models;
using ViewModel.Utils;

namespace FlashView.Utils
{
	class HighlightContextController
	{
		readonly QuestViewModel _questViewModel;
		readonly List<ContextDescriptorPair> _highlights = new List<ContextDescriptorPair>();
		readonly List<QuestListener> _listeners = new List<QuestListener>();

		public HighlightContextController(QuestViewModel questViewModel)
		{
			_questViewModel = questViewModel;
			_questViewModel.ListChanged += OnListChanged;
		}

		void OnListChanged(object sender, NotifiesListChangedArgs<Quest> changedArgs)
		{
			switch (changedArgs.ListChangedType)
			{
				case NotifiesListChangedType.ItemsAdded:
				// A reset is handled like an addition: a listener is created for every quest the
				// change reports.
				case NotifiesListChangedType.Reset:
					foreach (Quest quest in changedArgs.Items)
					{
						AddListener(quest);
					}
					break;

				case NotifiesListChangedType.ItemsRemoved:
				case NotifiesListChangedType.Destroy:
					foreach (Quest quest in changedArgs.Items)
					{
						RemoveListener(quest);
					}
					break;
			}
		}

		void RemoveListener(Quest quest)
		{
			// Passing null as the objective removes every highlight of the quest, not just those
			// for one objective.
			RemoveHighlight(quest, null);
			QuestListener listener = _listeners.FirstOrDefault(l => l.Quest == quest);
			if (listener != null)
			{
				_listeners.Remove(listener);
				listener.ObjectiveCompleted -= RemoveHighlight;
				listener.Destroy();
			}
		}

		void RemoveHighlight(Quest quest, QuestObjective objective)
		{
			// The loop walks backwards so that removing the current pair does not shift pairs
			// still to be checked.
			for (int i = _highlights.Count - 1; i >= 0; i--)
			{
				ContextDescriptorPair pair = _highlights[i];
				if (pair.Context.Quest != quest)
				{
					continue;
				}
				if ((objective != null) && (pair.Context.QuestObjective != objective))
				{
					continue;
				}
				pair.Descriptor.RemoveHighlight();
				_highlights.Remove(pair);
			}
		}

		void AddListener(Quest quest)
		{
			QuestListener listener = new QuestListener(quest);
			listener.ObjectiveCompleted += RemoveHighlight;
			_listeners.Add(listener);
		}

		public void AddHighlightContext(HighlightContext context, TutorialHighlightHelper.HighlightDescriptor descriptor)
		{
			// Null arguments and contexts without a quest are not stored.
			if ((context == null) || (context.Quest == null) || (descriptor == null))
			{
				return;
			}

			_highlights.Add(new ContextDescriptorPair(context, descriptor));
		}

		class ContextDescriptorPair
		{
			public ContextDescriptorPair(HighlightContext context, TutorialHighlightHelper.HighlightDescriptor descriptor)
			{
				Context = context;
				Descriptor = descriptor;
			}

			public HighlightContext Context { get; private set; }
			public TutorialHighlightHelper.HighlightDescriptor Descriptor { get; private set; }
		}

		class QuestListener
		{
			readonly Dictionary<QuestObjective, bool> _objectiveStates = new Dictionary<QuestObjective, bool>();

			public QuestListener(Quest quest)
			{
				Quest = quest;
				foreach (QuestObjective objective in quest.Objectives)
				{
					// Completion is recorded at creation, so objectives that are already complete
					// never raise ObjectiveCompleted later.
					_objectiveStates[objective] = objective.IsCompleted;
				}
				Quest.Changed += OnQuestChanged;
			}

			public event Action<Quest, QuestObjective> ObjectiveCompleted;
			public Quest Quest { get; private set; }

			void OnQuestChanged()
			{
				foreach (QuestObjective objective in Quest.Objectives)
				{
					bool oldCompleteness = _objectiveStates[objective];
					_objectiveStates[objective] = objective.IsCompleted;
					// This fires only when an objective goes from incomplete to complete; an
					// objective that stays complete through later changes fires nothing.
					if (!oldCompleteness && objective.IsCompleted)
					{
						EventHelper.Invoke(ObjectiveCompleted, Quest, objective);
					}
				}
			}

			public void Destroy()
			{
				Quest.Changed -= OnQuestChanged;
			}
		}
	}
}
