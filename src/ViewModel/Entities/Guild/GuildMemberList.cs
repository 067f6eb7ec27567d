/*
 * Keeps a change handler on every member while it is in the list and forwards each member's change
 * as MemberChanged.
 */
using System;
using ViewModel.Utils;

namespace ViewModel.Entities.Guild
{
    /// <summary>
    /// The members of a guild; <see cref="MemberChanged"/> tells which member changed.
    /// </summary>
    public class GuildMemberList : NotifiesList<GuildMember>
    {
        public GuildMemberList()
        {
            ListChanged += OnListChanged;
        }

        public event Action<GuildMember> MemberChanged;

        private void OnListChanged(object sender, NotifiesListChangedArgs<GuildMember> e)
        {
            // Removals are unhooked before additions are hooked, so a member both removed and
            // added in one change keeps exactly one handler.
            foreach (GuildMember member in e.RemovedItems)
                member.Changed -= OnMemberChanged;
            foreach (GuildMember member in e.AddedItems)
                member.Changed += OnMemberChanged;
        }

        private void OnMemberChanged(GuildMember member)
        {
            EventHelper.Invoke(MemberChanged, member);
        }
    }
}
