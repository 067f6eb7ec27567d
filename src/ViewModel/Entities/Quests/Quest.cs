using System;
using System.Collections.Generic;
using ViewModel.Utils;

namespace ViewModel.Entities.Quests
{
    /// <summary>
    /// A quest of the lord. Every change of a property raises <see cref="Changed"/>; so does
    /// <see cref="NotifyChanged"/> after objectives moved on.
    /// </summary>
    public class Quest
    {
        private string _title;
        private string _description;
        private Npc _npc;
        private QuestLineInfo _questLineInfo;
        private Reward _reward;
        private QuestState _state;
        private bool _autoAccept;
        private bool _isAutoCompleted;

        public Quest()
        {
            Objectives = new List<QuestObjective>();
            PreSteps = new List<DialogStep>();
            PostSteps = new List<DialogStep>();
            FinalDesicions = new List<Decision>();
        }

        public event Action Changed;

        public string Title
        {
            get { return _title; }
            set { Set(ref _title, value); }
        }

        public string Description
        {
            get { return _description; }
            set { Set(ref _description, value); }
        }

        /// <summary>
        /// The character who gives the quest.
        /// </summary>
        public Npc NPC
        {
            get { return _npc; }
            set { Set(ref _npc, value); }
        }

        public QuestLineInfo QuestLineInfo
        {
            get { return _questLineInfo; }
            set { Set(ref _questLineInfo, value); }
        }

        public Reward Reward
        {
            get { return _reward; }
            set { Set(ref _reward, value); }
        }

        public QuestState State
        {
            get { return _state; }
            set { Set(ref _state, value); }
        }

        /// <summary>
        /// Whether the quest starts without the player accepting it.
        /// </summary>
        public bool AutoAccept
        {
            get { return _autoAccept; }
            set { Set(ref _autoAccept, value); }
        }

        /// <summary>
        /// Whether the quest completes without the player taking the reward.
        /// </summary>
        public bool IsAutoCompleted
        {
            get { return _isAutoCompleted; }
            set { Set(ref _isAutoCompleted, value); }
        }

        public List<QuestObjective> Objectives { get; private set; }

        /// <summary>
        /// The dialog shown before the quest starts.
        /// </summary>
        public List<DialogStep> PreSteps { get; private set; }

        /// <summary>
        /// The dialog shown when the quest is done.
        /// </summary>
        public List<DialogStep> PostSteps { get; private set; }

        /// <summary>
        /// The choices that end the closing dialog.
        /// </summary>
        public List<Decision> FinalDesicions { get; private set; }

        /// <summary>
        /// How many objectives are done.
        /// </summary>
        public int GetCompleteObjectiveCount()
        {
            int count = 0;
            foreach (QuestObjective objective in Objectives)
            {
                if (objective.IsCompleted)
                    count++;
            }
            return count;
        }

        public void NotifyChanged()
        {
            EventHelper.Invoke(Changed);
        }

        private void Set<T>(ref T field, T value)
        {
            if (!Fields.Assign(ref field, value))
                return;
            NotifyChanged();
        }
    }
}
