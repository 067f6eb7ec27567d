/*
 * A library item for a consumable talent that can be dragged into an upgrade; it passes the
 * container and receiver it was given on to the drag object. Its highlight shows only when the
 * slot's first talent has an upgrade level above 1.
 */
using Flash;
using FlashView.Controls.Library;
using FlashView.DragNDrop;
using System.Linq;
using ViewModel.Entities;
using UnityEngine;

namespace FlashView.Controls.TalentsUpgrade
{
	internal class ConsumableTalentForUpgrade : LibraryItem
	{
		[Bind("tutorialItemHighlight")]
		private readonly MovieClip _highlight = new MovieClip();

		public ConsumableTalentForUpgrade()
		{
		}

		public IConsumableTalentsContainer ConsumableTalentsContainer
		{
			get;
			set;
		}

		public IUpgradeableReceiver UpgradeableReceiver
		{
			get;
			set;
		}

		protected override void Init()
		{
			base.Init();
			//Яркая подсветка для улучшенных расходников
			_highlight.GotoAndStop(23);
			_highlight.MouseChildren = false;
			_highlight.AllowInBoundsCalculation = false;
		}

		protected override void UpdateVisual(LibrarySlot slot)
		{
			base.UpdateVisual(slot);
			var talent = slot != null ? slot.Talents.FirstOrDefault() : null;
			if (talent == null)
			{
				// With an empty slot the highlight keeps its previous visibility.
				return;
			}
			_highlight.Visible = talent.UpgradeLevel > 1;
		}

		protected override DragObject CreateDragObject()
		{
			if (Icon.Image == null)
			{
				return null;
			}
			if (Talent == null)
			{
				return null;
			}
			// Both container and receiver are passed as they are, so they should be assigned
			// before dragging starts.
			return new ConsumableTalentDragObject(Talent, Icon, ConsumableTalentsContainer, UpgradeableReceiver);
		}
	}
}
