/*
 * Bundles a Quest and a QuestObjective into a UI event through public fields, the same shape as
 * QuestQuickActionEvent.
 */
namespace FlashView.Events {
  using ViewModel.Entities.Quests;

  internal class SkipObjectiveEvent : UiEvent {
    public Quest Quest;
    public QuestObjective QuestObjective;

    public SkipObjectiveEvent(Quest quest, QuestObjective questObjective) {
      Quest = quest;
      QuestObjective = questObjective;
    }
  }
}
