/*
 * UI events that move a hero's talents between the library, the talent set and the action bar,
 * plus an unbind request. All derive from HeroIdEvent, whose Hero no constructor sets. Senders
 * assign it in an object initializer, as the talent drag object does for ActionBarIndexEvent.
 */
namespace FlashView.Events
{
    using ViewModel.Entities;

    /// <summary>
    /// The protected constructor does nothing, so Hero stays null until it is assigned.
    /// </summary>
    internal abstract class HeroIdEvent : UiEvent
    {
        protected HeroIdEvent()
        {
        }

        public Hero Hero { get; set; }
    }

    /// <summary>
    /// Carries the dragged library talent and the talent-set position it lands on.
    /// </summary>
    internal class DropLibrary2TalentSetEvent : HeroIdEvent
    {
        public DropLibrary2TalentSetEvent(int talentPosition, Talent item)
        {
            DragTalent = item;
            TalentPosition = talentPosition;
        }

        public Talent DragTalent { get; private set; }
        public int TalentPosition { get; private set; }
    }

    internal class DropTalentSet2LibraryEvent : HeroIdEvent
    {
        public DropTalentSet2LibraryEvent(int talentPosition)
        {
            TalentPosition = talentPosition;
        }

        public int TalentPosition { get; private set; }
    }

    /// <summary>
    /// In the talent drag object's use, the first position is the source and the second the target;
    /// the two always differ there.
    /// </summary>
    internal class DropTalentSet2TalentSetEvent : HeroIdEvent
    {
        public DropTalentSet2TalentSetEvent(int firstPosition, int secondPosition)
        {
            FirstPosition = firstPosition;
            SecondPosition = secondPosition;
        }

        public int FirstPosition { get; private set; }
        public int SecondPosition { get; private set; }
    }

    /// <summary>
    /// Pairs an action bar slot index with the talent-set position to put in it.
    /// </summary>
    internal class ActionBarIndexEvent : HeroIdEvent
    {
        public ActionBarIndexEvent(int index, int talentPos)
        {
            ActionBarIndex = index;
            TalentPos = talentPos;
        }

        public int ActionBarIndex { get; private set; }
        public int TalentPos { get; private set; }
    }

    internal class UnsoulBoundEvent : HeroIdEvent
    {
        public UnsoulBoundEvent(Talent talent, bool useLamp)
        {
            Talent = talent;
            UseLamp = useLamp;
        }

        public Talent Talent { get; private set; }
        public bool UseLamp { get; private set; }
    }
}
