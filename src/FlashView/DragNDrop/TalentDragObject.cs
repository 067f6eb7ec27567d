/*
 * Base for dragged talents that registers the shared targets. A drop outside deletes the talent
 * with confirmation and the trash deletes it without. It also handles unsoulbinding, upgrading and
 * the talent set, where subclasses supply the drop and may extend the check.
 */
using System.Collections.Generic;
using Flash.Controls;
using FlashView.Controls;
using FlashView.Controls.NewHeroManageControls;
using FlashView.Events;
using FlashView.Utils;
using ViewModel.Entities;

namespace FlashView.DragNDrop
{
	internal abstract class TalentDragObject : DragObject
	{
		protected readonly Talent _talent;

		protected TalentDragObject(Talent talent, IDragIcon icon) : base(icon)
		{
			_talent = talent;
			SetDropBehavior(delegate(DropOutsideContext c)
			{
				DeleteTalents(c.EventDispathcer, true);
			});
            SetDropBehavior(delegate(UnsoulBoundDropContext c)
			{
				c.Unsoulbounder.UnsoulboundTalent(_talent);
            }); 
            SetDropBehavior(delegate(TalentsTrashDropContext c)
            {
	            DeleteTalents(c.EventDispathcer, false);
            });
			// Registered with the generic argument so the virtual check and the abstract drop
			// handle TalentSetDropContext; subclasses override both rather than registering again.
			SetDropBehavior<TalentSetDropContext>(CanBeDroppedToTalentSet, DropToTalentSet);
			SetDropBehavior(delegate(UpgradetalentDropContext c)
			{
				c.TalentUpgrader.UpgradeTalent(talent, true);
			});
		}


        protected virtual bool CanBeDroppedToTalentSet(TalentSetDropContext dropContext)
		{
			// A talent fits only a column of its own level: a level 3 talent matches Level 3 and
			// nothing else.
			return _talent.Level == dropContext.Position.Level;
		}

		protected abstract void DropToTalentSet(TalentSetDropContext dropContext);

		private void DeleteTalents(IForceEventDispathcer eventDispathcer, bool needConfirmation)
		{
			List<Talent> talents = new List<Talent> {_talent};
			SellTalentUtils.DeleteTalents(talents, eventDispathcer, needConfirmation);
		}

		public override int GetDropLevelHighlight()
		{
			return _talent.Level;
		}
	}
}
