/*
 * Carries a talent from the consumables list in the upgrade view. Dropping it on the library
 * removes it from the container given to the constructor. Dropping it on an upgradeable target
 * hands it to the receiver given to the constructor, not the one in the drop context. Both targets
 * always accept the drop.
 */
namespace FlashView.DragNDrop
{
    using Flash.Controls;
    using FlashView.Controls;
    using FlashView.Controls.TalentsUpgrade;
    using ViewModel.Entities;

    internal class ConsumableTalentDragObject : DragObject
    {
        private readonly Talent _talent;
        private readonly IConsumableTalentsContainer _container;
        private readonly IUpgradeableReceiver _receiver;
        
        public ConsumableTalentDragObject(Talent talent, IDragIcon icon, IConsumableTalentsContainer container, IUpgradeableReceiver receiver)
            : base(icon)
        {
            _talent = talent;
            _container = container;
            _receiver = receiver;

            this.SetDropBehavior<LibraryDropContext>(c =>
            {
                // Removal uses the container captured at construction; the library in the context
                // is not read.
                _container.RemoveTalentFromConsumables(_talent);
            });

            this.SetDropBehavior<UpgradeableDropContext>(c => _receiver.SetTalentToUpgrade(_talent));
        }
    }
}
