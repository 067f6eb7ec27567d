using System;
using System.Collections.Generic;
using ModelData;
using ModelData.BasicTypes;
using ModelData.BasicTypes.Base;

namespace ViewControllers.EventProviders
{
    /// <summary>
    /// The lord's guild as the model holds it (its names, members and gifts) and the guilds that
    /// invite him, with an event when any of it changes; and the talents he can give to the bank.
    /// </summary>
    public class GuildDataProvider
    {
        private readonly ModelData.ModelData _modelData;
        private readonly GuildData _guild;

        public GuildDataProvider(ModelData.ModelData modelData, GuildData guild, FriendsData friendsData)
        {
            _modelData = modelData;
            _guild = guild;
            guild.OnPropertiesChangeEvent += OnChanged;
            Follow(guild.Members);
            Follow(guild.InvestStatistics);
            Follow(guild.Bank);
            Follow(modelData.GuildInvites);
            foreach (GuildMember member in guild.Members)
                member.Person.OnPropertiesChangeEvent += OnChanged;
            guild.Members.OnAddEvent += (members, member) => member.Person.OnPropertiesChangeEvent += OnChanged;
            guild.Members.OnRemoveEvent += (members, member) => member.Person.OnPropertiesChangeEvent -= OnChanged;
        }

        /// <summary>
        /// Raised when the guild's data changed, or a member, gift, bank talent or invitation came,
        /// went or changed.
        /// </summary>
        public event Action Changed;

        public GuildData Guild
        {
            get { return _guild; }
        }

        public IEnumerable<GuildInvite> Invites
        {
            get { return _modelData.GuildInvites; }
        }

        /// <summary>
        /// The gifts, the latest first.
        /// </summary>
        public List<GuildInvestEvent> Investments
        {
            get
            {
                var investments = new List<GuildInvestEvent>(_guild.InvestStatistics);
                investments.Sort((a, b) => b.timestamp.CompareTo(a.timestamp));
                return investments;
            }
        }

        /// <summary>
        /// A talent of the lord's of that kind that no hero wears, or null.
        /// </summary>
        public Talent GetInventoryTalent(int persistentId)
        {
            foreach (Talent talent in _modelData.UserInventory)
            {
                if (talent.PersistentId == persistentId)
                    return talent;
            }
            return null;
        }

        private void Follow<T>(Set<T> items) where T : ModelDataItem, new()
        {
            foreach (T item in items)
                item.OnPropertiesChangeEvent += OnChanged;
            items.OnAddEvent += (set, item) =>
            {
                item.OnPropertiesChangeEvent += OnChanged;
                OnChanged(item);
            };
            items.OnRemoveEvent += (set, item) =>
            {
                item.OnPropertiesChangeEvent -= OnChanged;
                OnChanged(item);
            };
        }

        private void OnChanged(ModelDataObject guild)
        {
            if (Changed != null)
                Changed();
        }
    }
}
