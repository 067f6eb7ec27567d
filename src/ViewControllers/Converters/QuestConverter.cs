/*
 * Builds and refreshes a view quest from the player's quest record and from the static quest whose
 * Id matches the record's persistentId. FillQuest finds that static quest and its line. It creates
 * the NPC, line info, reward, opening dialog and objectives only while they are still missing. On
 * every call it copies the title, description, objective progress and state, then notifies once.
 * CreateReward turns the static reward lists into view objects through the talents, heroes and
 * building plans converters given to the constructor, so the same view quest can be filled
 * repeatedly and later calls only update it.
 */
using System.Collections.Generic;
using CastleTypes;
using Lobby.Model.Enums;
using ViewModel.Entities;
using ViewModel.Entities.Quests;
using Hero = CastleTypes.Hero;
using Talent = CastleTypes.Talent;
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
        private readonly TalentsConverter _talentsConverter;
        private readonly HeroesConverter _heroesConverter;
        private readonly BuildingPlansConverter _buildingPlansConverter;
        /// <summary>
        /// Icon for the unnamed hero of a reward that gives one hero at random; CreateReward copies
        /// it onto such rewards.
        /// </summary>
        private readonly string _randomHeroIcon;

        public QuestConverter(List<QuestLine> questLines, TalentsConverter talentsConverter, HeroesConverter heroesConverter,
            BuildingPlansConverter buildingPlansConverter, PlayerGender gender, PlayerFraction fraction, string randomHeroIcon)
        {
            _questLines = questLines;
            _talentsConverter = talentsConverter;
            _heroesConverter = heroesConverter;
            _buildingPlansConverter = buildingPlansConverter;
            _randomHeroIcon = randomHeroIcon;
        }

        /// <summary>
        /// The objectives are made on the first fill and later only move on, so whoever follows
        /// them keeps the same objects.
        /// </summary>
        public void FillQuest(ViewQuest quest, ModelQuest modelQuest)
        {
            QuestLine line = null;
            StaticQuest staticQuest = null;
            // Every quest in every line is checked with no early exit, so if two static quests
            // share an Id the last one wins; line and staticQuest are always set together.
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
            // An id with no static quest leaves the view quest as it was, with no state change and
            // no notification.
            if (staticQuest == null)
                return;

            if (quest.NPC == null)
                quest.NPC = new Npc { Name = line.npcName, Icon = line.npcIcon };
            if (quest.QuestLineInfo == null)
            {
                quest.QuestLineInfo = new QuestLineInfo
                {
                    Name = line.caption,
                    NumberInQuestLine = line.quests.IndexOf(staticQuest) + 1,
                    MaxNumberInQuestLine = line.quests.Count
                };
            }
            quest.Title = staticQuest.caption;
            quest.Description = staticQuest.description;
            if (quest.Reward == null)
                quest.Reward = CreateReward(staticQuest);
            // The opening dialog is built once, and every phrase shares the quest's NPC object,
            // which is why the NPC is set first.
            if (quest.PreSteps.Count == 0 && staticQuest.phrases != null)
            {
                var step = new DialogStepPhrases();
                foreach (string text in staticQuest.phrases)
                    step.Phrases.Add(new Phrase { NPC = quest.NPC, Text = text });
                quest.PreSteps.Add(step);
            }

            // Objectives are created only while the list is empty, in static order, so the
            // progress loop below can find them by index.
            if (quest.Objectives.Count == 0)
            {
                foreach (DBQuestObjective dbObjective in staticQuest.objectives)
                {
                    quest.Objectives.Add(new QuestObjective
                    {
                        ObjectiveText = dbObjective.caption,
                        RequiredObjectiveCout = dbObjective.value,
                        ShowProgress = dbObjective.value > 1,
                        QuickActionText = dbObjective.quickAction,
                        CanSkip = dbObjective.skipGold > 0,
                        SkipPrice = new ResourcePack { Gold = dbObjective.skipGold }
                    });
                }
            }
            // Progress is matched by position; an index at or past the objective count is ignored
            // instead of throwing.
            foreach (ModelData.Objective objective in modelQuest.objectives)
            {
                if (objective.index < quest.Objectives.Count)
                    quest.Objectives[objective.index].CompletedObjectiveCout = objective.value;
            }

            // Not accepted means Available even if progress exists; accepted with every objective
            // complete is Completed, otherwise Started.
            if (!modelQuest.accepted)
                quest.State = QuestState.Available;
            else if (quest.GetCompleteObjectiveCount() == quest.Objectives.Count)
                quest.State = QuestState.Completed;
            else
                quest.State = QuestState.Started;
            // Raised once, after all fields are set, so listeners see a single update.
            quest.NotifyChanged();
        }

        /// <summary>
        /// The quest's resources, heroes, talents and building plans, and the heroes one of which
        /// is given at random; none for a quest that gives nothing.
        /// </summary>
        private Reward CreateReward(StaticQuest staticQuest)
        {
            // Resources are always present; each reward list is filled only when its static list
            // is not null.
            var reward = new Reward { Resources = new ResourcePack { Silver = staticQuest.rewardSilver, Gold = staticQuest.rewardGold } };
            if (staticQuest.rewardHeroes != null)
            {
                foreach (Hero hero in staticQuest.rewardHeroes)
                    reward.Heroes.Add(CreateHero(hero));
            }
            if (staticQuest.randomHeroes != null)
            {
                foreach (Hero hero in staticQuest.randomHeroes)
                    reward.RandomHeroes.Add(CreateHero(hero));
                // Set whenever randomHeroes is not null, even if that list is empty.
                reward.UnknownHeroIcon = _randomHeroIcon;
            }
            if (staticQuest.rewardTalents != null)
            {
                foreach (Talent talent in staticQuest.rewardTalents)
                {
                    var view = new ViewModel.Entities.Talent(talent.Id);
                    _talentsConverter.FillViewTalent(view, talent);
                    reward.Talents.Add(view);
                }
            }
            if (staticQuest.rewardBuildings != null)
            {
                foreach (Constructon construction in staticQuest.rewardBuildings)
                    reward.Buildings.Add(_buildingPlansConverter.CreateBuildingPlan(construction));
            }
            // A quest that gives nothing gets null, so the Reward null check in FillQuest runs
            // CreateReward again on every fill of such a quest.
            bool empty = reward.Resources.IsEmpty && reward.Heroes.Count == 0 && reward.RandomHeroes.Count == 0
                && reward.Talents.Count == 0 && reward.Buildings.Count == 0;
            return empty ? null : reward;
        }

        /// <summary>
        /// Wraps the heroes converter so each static hero becomes a fresh view hero.
        /// </summary>
        private ViewModel.Entities.Hero CreateHero(Hero hero)
        {
            var view = new ViewModel.Entities.Hero();
            _heroesConverter.FillStaticHero(view, hero);
            return view;
        }
    }
}
