/*
 * Keeps a list of the model's active quests whose persistentId matches an Id among the static
 * quests, and re-raises their add, remove and change events for views. The constructor takes the
 * quests that are already active, in GetSortedList order, without raising QuestAdded, and only
 * then subscribes to the active set. Quests added later go to the end of the list. Actions on
 * quests go straight to QuestData.
 */
using System;
using System.Collections.Generic;
using ModelData.BasicTypes;

namespace ModelData.Quests
{
    /// <summary>
    /// Follows the quests of the player's model that the static quest lines describe, and sends
    /// the lord's actions on them.
    /// </summary>
    public class QuestsHandler : IQuestsHandler
    {
        private readonly QuestData _questData;
        private readonly List<Quest> _quests = new List<Quest>();
        /// <summary>
        /// Only the ids are kept; a quest whose persistentId is not here is ignored in every event.
        /// </summary>
        private readonly HashSet<int> _staticIds = new HashSet<int>();

        public QuestsHandler(QuestData questData, List<CastleTypes.Quest> staticQuests, List<int> levelToFame)
        {
            _questData = questData;
            foreach (CastleTypes.Quest staticQuest in staticQuests)
            {
                _staticIds.Add(staticQuest.Id);
            }
            foreach (Quest quest in questData.ActiveQuests.GetSortedList())
            {
                Follow(quest);
            }
            questData.ActiveQuests.OnAddEvent += OnQuestAdded;
            questData.ActiveQuests.OnRemoveEvent += OnQuestRemoved;
        }

        public event Action<Quest> QuestAdded;

        public event Action<Quest> QuestRemoved;

        public event Action<Quest> QuestChanged;

        public IList<Quest> Quests
        {
            get { return _quests; }
        }

        public void AcceptQuest(Quest quest)
        {
            _questData.Accept(quest);
        }

        public void CompleteQuest(Quest quest, int decisionIndex)
        {
            _questData.Complete(quest, decisionIndex);
        }

        /// <summary>
        /// objectiveIndex is compared with each objective's index field, not its position; with
        /// objectives indexed 0 and 2, objectiveIndex 1 sends nothing. QuickAction matches the same
        /// way.
        /// </summary>
        public void SkipObjective(Quest quest, int objectiveIndex)
        {
            foreach (Objective objective in quest.objectives)
            {
                if (objective.index == objectiveIndex)
                {
                    _questData.SkipObjective(quest, objective);
                    return;
                }
            }
        }

        public void QuickAction(Quest quest, int objectiveIndex)
        {
            foreach (Objective objective in quest.objectives)
            {
                if (objective.index == objectiveIndex)
                {
                    _questData.QuickAction(quest, objective);
                    return;
                }
            }
        }

        /// <summary>
        /// Returns whether the quest was taken, so QuestAdded fires only for followed quests, and
        /// each followed quest gets exactly one change handler.
        /// </summary>
        private bool Follow(Quest quest)
        {
            if (!_staticIds.Contains(quest.persistentId))
                return false;
            _quests.Add(quest);
            quest.OnPropertiesChangeEvent += OnQuestChanged;
            return true;
        }

        private void OnQuestAdded(Set<Quest> set, Quest quest)
        {
            if (Follow(quest) && QuestAdded != null)
                QuestAdded(quest);
        }

        private void OnQuestRemoved(Set<Quest> set, Quest quest)
        {
            // A quest that was never followed is ignored, so handlers are removed only where they
            // were added.
            if (!_quests.Remove(quest))
                return;
            quest.OnPropertiesChangeEvent -= OnQuestChanged;
            if (QuestRemoved != null)
                QuestRemoved(quest);
        }

        /// <summary>
        /// The sender is cast to Quest, which holds because only followed quests carry this
        /// handler.
        /// </summary>
        private void OnQuestChanged(ModelDataObject quest)
        {
            if (QuestChanged != null)
                QuestChanged((Quest)quest);
        }
    }
}
