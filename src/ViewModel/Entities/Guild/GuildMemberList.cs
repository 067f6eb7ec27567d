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
            switch (e.ListChangedType)
            {
                case NotifiesListChangedType.ItemAdded:
                case NotifiesListChangedType.ItemInserted:
                case NotifiesListChangedType.ItemsAdded:
                case NotifiesListChangedType.Reset:
                    foreach (GuildMember member in e.Items)
                        member.Changed += OnMemberChanged;
                    break;
                case NotifiesListChangedType.ItemRemoved:
                case NotifiesListChangedType.ItemRemovedAt:
                case NotifiesListChangedType.ItemsRemoved:
                case NotifiesListChangedType.Cleared:
                    foreach (GuildMember member in e.Items)
                        member.Changed -= OnMemberChanged;
                    break;
                case NotifiesListChangedType.ItemReplaced:
                    e.Item.Changed -= OnMemberChanged;
                    foreach (GuildMember member in e.Items)
                        member.Changed += OnMemberChanged;
                    break;
            }
        }

        private void OnMemberChanged(GuildMember member)
        {
            EventHelper.Invoke(MemberChanged, member);
        }
    }
}
