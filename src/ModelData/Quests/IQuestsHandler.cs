using System;
using System.Collections.Generic;

namespace ModelData.Quests
{
    /// <summary>
    /// The lord's quests in the order they came, and what he does with them.
    /// </summary>
    public interface IQuestsHandler
    {
        event Action<Quest> QuestAdded;

        event Action<Quest> QuestRemoved;

        /// <summary>
        /// Raised when a quest's state or objectives changed.
        /// </summary>
        event Action<Quest> QuestChanged;

        /// <summary>
        /// The quests given to the lord; a new one comes last.
        /// </summary>
        IList<Quest> Quests { get; }

        void AcceptQuest(Quest quest);

        /// <summary>
        /// Takes the reward of a done quest with the choice made in its closing dialog.
        /// </summary>
        void CompleteQuest(Quest quest, int decisionIndex);

        /// <summary>
        /// Completes the objective of that index for its price.
        /// </summary>
        void SkipObjective(Quest quest, int objectiveIndex);

        void QuickAction(Quest quest, int objectiveIndex);
    }
}
