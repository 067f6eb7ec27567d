/*
 * Bundles a Quest and a QuestObjective into a UI event; both are public fields that any holder can
 * reassign.
 */
namespace FlashView.Events {
  using ViewModel.Entities.Quests;

  internal class QuestQuickActionEvent : UiEvent {
    public Quest Quest;
    public QuestObjective QuestObjective;

    public QuestQuickActionEvent(Quest quest, QuestObjective questObjective) {
      Quest = quest;
      QuestObjective = questObjective;
    }
  }
}
