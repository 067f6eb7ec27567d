using System.Collections.Generic;
using CastleTypes;
using Lobby.Model.Enums;
using ViewModel.Entities.Quests;
using ModelQuest = ModelData.Quest;
using StaticQuest = CastleTypes.Quest;
using ViewQuest = ViewModel.Entities.Quests.Quest;

namespace ViewControllers.Converters
{
    /// <summary>
    /// Fills a view quest from the player's quest and its static record.
    /// </summary>
    public class QuestConverter
    {
        private readonly List<QuestLine> _questLines;

        public QuestConverter(List<QuestLine> questLines, TalentsConverter talentsConverter, HeroesConverter heroesConverter,
            BuildingPlansConverter buildingPlansConverter, PlayerGender gender, PlayerFraction fraction, string randomHeroIcon)
        {
            _questLines = questLines;
        }

        /// <summary>
        /// The objectives are made on the first fill and later only move on, so whoever follows
        /// them keeps the same objects.
        /// </summary>
        public void FillQuest(ViewQuest quest, ModelQuest modelQuest)
        {
            QuestLine line = null;
            StaticQuest staticQuest = null;
            foreach (QuestLine questLine in _questLines)
            {
                foreach (StaticQuest lineQuest in questLine.quests)
                {
                    if (lineQuest.Id == modelQuest.persistentId)
                    {
                        line = questLine;
                        staticQuest = lineQuest;
                    }
                }
            }
            if (staticQuest == null)
                return;

            if (quest.NPC == null)
                quest.NPC = new Npc();
            if (quest.QuestLineInfo == null)
            {
                quest.QuestLineInfo = new QuestLineInfo
                {
                    Name = string.Empty,
                    NumberInQuestLine = line.quests.IndexOf(staticQuest) + 1,
                    MaxNumberInQuestLine = line.quests.Count
                };
            }
            quest.Title = staticQuest.caption;

            if (quest.Objectives.Count == 0)
            {
                foreach (DBQuestObjective dbObjective in staticQuest.objectives)
                {
                    quest.Objectives.Add(new QuestObjective
                    {
                        ObjectiveText = dbObjective.caption,
                        RequiredObjectiveCout = dbObjective.value,
                        ShowProgress = dbObjective.value > 1
                    });
                }
            }
            foreach (ModelData.Objective objective in modelQuest.objectives)
            {
                if (objective.index < quest.Objectives.Count)
                    quest.Objectives[objective.index].CompletedObjectiveCout = objective.value;
            }

            if (!modelQuest.accepted)
                quest.State = QuestState.Available;
            else if (quest.GetCompleteObjectiveCount() == quest.Objectives.Count)
                quest.State = QuestState.Completed;
            else
                quest.State = QuestState.Started;
            quest.NotifyChanged();
        }
    }
}
