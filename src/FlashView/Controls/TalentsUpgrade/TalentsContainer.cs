/*
 * Lays out upgrade-consumable talents in rows, passing the row width to the base library
 * container. It wires every created item to the shared consumables container and upgrade receiver.
 * It marks the items that add a level to TalentToUpgrade. It orders slots by their first talent's
 * rarity and soulbound state. It reports hover hints through SetStatusText: the background area
 * offers a drag hint, and hovering an item clears it.
 */
using System;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Controls.Library;
using UILocalization;
using ViewModel.Entities;

namespace FlashView.Controls.TalentsUpgrade
{
    internal class TalentsContainer : LibraryItemContainer<ConsumableTalentForUpgrade>, IForceEventDispathcer
    {
        private readonly IConsumableTalentsContainer _consumableTalentsContainer;
        private readonly IUpgradeableReceiver _receiver;

        [Bind("back")]
        private readonly Control _back = new Control();

        public TalentsContainer(IConsumableTalentsContainer consumableTalentsContainer, IUpgradeableReceiver receiver, int talentsInRow)
            : base(talentsInRow)
        {
            _consumableTalentsContainer = consumableTalentsContainer;
            _receiver = receiver;
            // Hovering the empty background shows the drag-here hint, and leaving it clears the
            // hint.
            _back.MouseOver += (o, s) => Flash.Utils.EventHelper.Invoke(SetStatusText, TextResources.TalentUpgradeDragHere);
            _back.MouseOut += (o, s) => Flash.Utils.EventHelper.Invoke(SetStatusText, string.Empty);
        }

        public event Action<string> SetStatusText;

        public Talent TalentToUpgrade { get; set; }

        /// <summary>
        /// Each item gets the base-created instance plus references to the consumables container
        /// and the receiver, so items can act on the upgrade without reaching back through this
        /// container.
        /// </summary>
        protected override ConsumableTalentForUpgrade OnInstantiateItem()
        {
            var consumableTalent = base.OnInstantiateItem();
            consumableTalent.ConsumableTalentsContainer = _consumableTalentsContainer;
            consumableTalent.UpgradeableReceiver = _receiver;
            // Both hover events on an item clear the status text, so the background's drag hint
            // does not stay up while the pointer is over an item.
            consumableTalent.MouseOver += (o, s) => Flash.Utils.EventHelper.Invoke(SetStatusText, string.Empty);
            consumableTalent.MouseOut += (o, s) => Flash.Utils.EventHelper.Invoke(SetStatusText, string.Empty);
            return consumableTalent;
        }

        public override void UpdateLevelAddingTalents()
        {
            // TalentToUpgrade must be set before this runs; while it is null, every item is marked
            // as not adding a level.
            foreach (var consumableTalentForUpgrade in VisualItems)
            {
                // An item adds a level when any talent in its slot shares the target's
                // StaticDataId. For example, target id 7 and slot talents with ids 3 and 7 gives
                // true.
                consumableTalentForUpgrade.IsAddsLevel = TalentToUpgrade != null
                                                         && consumableTalentForUpgrade.Data != null
                                                         && consumableTalentForUpgrade.Data.Talents.Any(t => t.StaticDataId == TalentToUpgrade.StaticDataId);
            }
        }

        /// <summary>
        /// Only the first talent of each slot is compared. An empty slot on either side, or a tie
        /// from CompareTalents, falls back to the base ordering.
        /// </summary>
        protected override int CompareItems(LibrarySlot first, LibrarySlot second)
        {
            var firstTalent = first.Talents.FirstOrDefault();
            var secondTalent = second.Talents.FirstOrDefault();
            if (firstTalent == null || secondTalent == null)
            {
                return base.CompareItems(first, second);
            }
            var result = CompareTalents(firstTalent, secondTalent);
            if (result != 0)
            {
                return result;
            }
            return base.CompareItems(first, second);
        }

        public static int CompareTalents(Talent x, Talent y)
        {
            // Different rarities decide the order alone, in ascending Rarity order.
            if (x.Rarity != y.Rarity)
            {
                return x.Rarity.CompareTo(y.Rarity);
            }
            // At equal rarity, talents with the same SoulboundForHero value compare as equal, and
            // a talent bound to a hero sorts after one that is unbound.
            if (x.SoulboundForHero == y.SoulboundForHero)
            {
                return 0;
            }
            if (x.SoulboundForHero != null)
            {
                return 1;
            }
            if (y.SoulboundForHero != null)
            {
                return -1;
            }
            return 0;
        }
    }
}
