using System;
using ViewModel.Entities.Quests;
using ViewModel.Utils;

namespace ViewModel.Models
{
    /// <summary>
    /// The lord's quests and the one the player looks at.
    /// </summary>
    public class QuestViewModel : NotifiesList<Quest>
    {
        private Quest _activeQuest;

        public event Action ActiveQuestChanged;

        /// <summary>
        /// Raised when the active quest changed inside.
        /// </summary>
        public event Action ActiveQuestParamsChanged;

        public Quest ActiveQuest
        {
            get { return _activeQuest; }
            set
            {
                if (_activeQuest == value)
                    return;
                if (_activeQuest != null)
                    _activeQuest.Changed -= OnActiveQuestChanged;
                _activeQuest = value;
                if (_activeQuest != null)
                    _activeQuest.Changed += OnActiveQuestChanged;
                EventHelper.Invoke(ActiveQuestChanged);
            }
        }

        private void OnActiveQuestChanged()
        {
            EventHelper.Invoke(ActiveQuestParamsChanged);
        }
    }
}
