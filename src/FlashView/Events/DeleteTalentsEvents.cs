/*
 * UI event listing the talents to delete.
 */
namespace FlashView.Events
{
    using System.Collections.Generic;
    using ViewModel.Entities;

    internal class DeleteTalentsEvents : UiEvent
    {
        /// <summary>
        /// A single talent is wrapped in a new one-item list.
        /// </summary>
        public DeleteTalentsEvents(Talent talent)
        {
            Talents = new List<Talent> { talent };
        }

        /// <summary>
        /// The caller's list is stored as is, not copied, so later changes to it show through.
        /// </summary>
        public DeleteTalentsEvents(List<Talent> talents)
        {
            Talents = talents;
        }

        public List<Talent> Talents { get; private set; }
    }
}
