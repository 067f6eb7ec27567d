/*
 * Mirrors the quests handler's list into the tracker's view model. Quests already present are
 * mapped first, in the handler's order. After that, the added, removed and changed events keep the
 * tracker in step. A dictionary from each model quest to its view quest lets removal and refresh
 * find the right entry. New view quests are always appended to the tracker's end.
 */
using System.Collections.Generic;
using ModelData.Quests;
using ViewModel;
using ViewModel.Models;
using ModelQuest = ModelData.Quest;
using ViewQuest = ViewModel.Entities.Quests.Quest;

namespace ViewControllers.Controllers
{
    /// <summary>
    /// Keeps the quest tracker's list in step with the lord's quests, in the same order.
    /// </summary>
    public class QuestController
    {
        private readonly QuestViewModel _quests;
        private readonly ObjectMapper<ModelQuest, ViewQuest> _questMapper;
        /// <summary>
        /// Keyed by the model quest, so lookups use its equality.
        /// </summary>
        private readonly Dictionary<ModelQuest, ViewQuest> _viewQuests = new Dictionary<ModelQuest, ViewQuest>();

        public QuestController(IQuestsHandler questsHandler, IGameScreenDispatcher dispatcher, ObjectMapper<ModelQuest, ViewQuest> questMapper)
        {
            _quests = dispatcher.ViewModels.Quests;
            _questMapper = questMapper;
            // Existing quests are replayed before subscribing, so the tracker starts with them.
            foreach (ModelQuest quest in questsHandler.Quests)
            {
                OnQuestAdded(quest);
            }
            questsHandler.QuestAdded += OnQuestAdded;
            questsHandler.QuestRemoved += OnQuestRemoved;
            questsHandler.QuestChanged += OnQuestChanged;
        }

        private void OnQuestAdded(ModelQuest quest)
        {
            ViewQuest viewQuest = _questMapper.Create(quest);
            // The indexer overwrites an existing key. A quest added twice keeps only its newest
            // view quest in the map, while both stay in the tracker.
            _viewQuests[quest] = viewQuest;
            _quests.Add(viewQuest);
        }

        private void OnQuestRemoved(ModelQuest quest)
        {
            ViewQuest viewQuest;
            // A quest that was never added is ignored.
            if (_viewQuests.TryGetValue(quest, out viewQuest))
            {
                _viewQuests.Remove(quest);
                _quests.Remove(viewQuest);
            }
        }

        private void OnQuestChanged(ModelQuest quest)
        {
            ViewQuest viewQuest;
            if (_viewQuests.TryGetValue(quest, out viewQuest))
                _questMapper.Fill(viewQuest, quest);
        }
    }
}
