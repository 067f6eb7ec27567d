/*
 * UI event for a click on one or more talents. It always exposes both a list and a single talent.
 * The one-talent form wraps that talent in a new one-item list and keeps the clicked control.
 */
namespace FlashView.Events
{
    using System.Collections.Generic;
    using System.Linq;
    using Flash.Controls;
    using ViewModel.Entities;

    internal class ClickToTalentEvent : UiEvent
    {
        public ClickToTalentEvent(Talent talent, Control target)
        {
            Talent = talent;
            Talents = new List<Talent> { talent };
            Target = target;
        }

        /// <summary>
        /// Talent is the first list item, or null for an empty list. Target is null because no
        /// control is given.
        /// </summary>
        public ClickToTalentEvent(List<Talent> talents)
        {
            Talents = talents;
            Talent = talents.FirstOrDefault();
            Target = null;
        }

        public List<Talent> Talents { get; private set; }
        public Talent Talent { get; private set; }
        public Control Target { get; private set; }
    }
}
