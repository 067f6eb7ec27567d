/*
 * Carries per-target data that drag objects read when a drop lands: the talent-set slot with its
 * hero and library, the guild bank and its remaining donation count, a building panel's building,
 * or the service a drag hands its talent to. Contexts built with a dispatcher forward it to
 * DropTargetContext, and drop handlers later read it back as EventDispathcer. The unsoulbind,
 * upgrade and guild-trash contexts use the base's parameterless constructor instead.
 */
using FlashView.Controls;
using FlashView.Controls.NewHeroManageControls;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;
using ViewModel.Models;

namespace FlashView.DragNDrop
{
	internal class TalentSetDropContext : DropTargetContext
	{
		/// <summary>
		/// TalentDragObject compares this column's Level with the talent's level, and
		/// LibraryDragObject reads the talent already in the slot through it.
		/// </summary>
		public LevelColumn Position { get; private set; }

		public Hero Owner { get; private set; }

		public LibraryViewModel Library { get; set; }

		public TalentSetDropContext(LevelColumn position, Hero owner, LibraryViewModel library, IForceEventDispathcer dispathcer) : base(dispathcer)
		{
			Position = position;
			Owner = owner;
			Library = library;
		}
	}

	internal class GuildBankDropContext : DropTargetContext
	{
		/// <summary>
		/// LibraryDragObject.CanDropToBank refuses a donation when this is zero or below.
		/// </summary>
		public int TransactionsDonateLeft { get; set; }

		public GuildBank Bank { get; set; }

		public GuildBankDropContext(int transactionsDonateLeft, GuildBank bank, IForceEventDispathcer dispathcer) : base(dispathcer)
		{
			TransactionsDonateLeft = transactionsDonateLeft;
			Bank = bank;
		}
	}
	internal abstract class BuildingPanelDropContext : DropTargetContext
	{
		public Building Building { get; private set; }

		/// <summary>
		/// Leaves Building null, while the hero and friend panel drop handlers read Building when a
		/// drop lands.
		/// </summary>
		protected BuildingPanelDropContext()
		{
		}

		protected BuildingPanelDropContext(IForceEventDispathcer dispathcer, Building building) : base(dispathcer)
		{
			Building = building;
		}
	}

	internal class HeroBuildingPanelDropContext : BuildingPanelDropContext
	{
		public HeroBuildingPanelDropContext()
		{
		}

		public HeroBuildingPanelDropContext(IForceEventDispathcer dispathcer, Building building) : base(dispathcer, building)
		{
		}
	}

	internal class FriendBuildingPanelDropContext : BuildingPanelDropContext
	{
		public FriendBuildingPanelDropContext()
		{
		}

		public FriendBuildingPanelDropContext(IForceEventDispathcer dispathcer, Building building) : base(dispathcer, building)
		{
		}
	}

	internal class UnsoulBoundDropContext : DropTargetContext
	{
		public IUnsoulbounder Unsoulbounder { get; private set; }

		public UnsoulBoundDropContext(IUnsoulbounder unsoulbounder)
		{
			Unsoulbounder = unsoulbounder;
		}
	}

	internal class UpgradetalentDropContext : DropTargetContext
	{
		public ITalentUpgrader TalentUpgrader { get; private set; }

		public UpgradetalentDropContext(ITalentUpgrader talentUpgrader)
		{
			TalentUpgrader = talentUpgrader;
		}
	}

	internal class GuildTalentsTrashDropContext : DropTargetContext
	{
		public ITalentDeleter Deleter { get; private set; }

		public GuildTalentsTrashDropContext(ITalentDeleter deleter)
		{
			Deleter = deleter;
		}
	}
}
