/*
 * Tests view models against the controls that show them and against the sound lookup. Each root
 * movie clip pairs a view model with a control built on it, so a change made to the model can be
 * read back from the control. The sound test expects sounds from a production building's first
 * cycle only, none for Gold, and none at all for a building without cycles.
 */
using System.Linq;
using FlashView.Utils;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;
using Xunit;

namespace Castle.Tests
{
	/// <summary>The start game window's heroes table, on the heroes view model.</summary>
	[Flash.Root]
	internal class HeroesTableScreen : Flash.MovieClip
	{
		public readonly ViewModel.Models.HeroesViewModel Heroes = new ViewModel.Models.HeroesViewModel();
		[Flash.Bind("table_mc")] public readonly FlashView.Controls.StartGame.HeroesTableContainer Table;

		public HeroesTableScreen()
		{
			// The control gets the same HeroesViewModel instance the field holds, so adding to
			// screen.Heroes is what the table reacts to.
			Table = new FlashView.Controls.StartGame.HeroesTableContainer(Heroes);
		}
	}

	/// <summary>The talent window's library, on the library view model.</summary>
	[Flash.Root]
	internal class LibraryScreen : Flash.MovieClip
	{
		public readonly ViewModel.Models.LibraryViewModel Library = new ViewModel.Models.LibraryViewModel();
		[Flash.Bind("library_mc")] public readonly FlashView.Controls.Library.LibraryControl Control;

		public LibraryScreen()
		{
			Control = new FlashView.Controls.Library.LibraryControl(Library);
		}
	}

	public class ViewModelTests : EngineTest
	{
		[Fact]
		public void CollectingAProductionBuildingSoundsTheResourcesOfItsFirstCycle()
		{
			var building = new ProductionBuilding();
			building.ProductionCycles.Add(new ProductionCycle { ProductionBonus = new ResourcePack { Silver = 10, Resource2 = 3, Gold = 1 } });
			building.ProductionCycles.Add(new ProductionCycle { ProductionBonus = new ResourcePack { Crystal = 5 } });

			Assert.Equal(new[] { "Resource2Collected", "SilverCollected" }, SoundProvider.GetProductionSounds(building));
			// A new Dwelling yields SilverCollected even though no cycle was added to it, while a
			// new ProductionBuilding yields nothing.
			Assert.Equal(new[] { "SilverCollected" }, SoundProvider.GetProductionSounds(new Dwelling()));
			Assert.Empty(SoundProvider.GetProductionSounds(new ProductionBuilding()));
		}

		[Fact]
		public void HeroesTableShowsAHeroAddedToTheViewModelInItsRankAndDropsARemovedOne()
		{
			HeroesTableScreen screen = Flash.UniFlashPlayer.PushSwf<HeroesTableScreen>("FlashUI/heroes");
			ViewModel.Entities.HeroRankDescription recruit = new ViewModel.Entities.HeroRankDescription { Name = "Recruit" };
			ViewModel.Entities.Hero archer = new ViewModel.Entities.Hero { RankDescription = recruit };

			screen.Heroes.Add(archer);
			// Read right after Add and before Remove, because the same table is checked again once
			// the hero is gone.
			bool shown = screen.Table.HeroButtons.Any(b => b.Hero == archer);
			screen.Heroes.Remove(archer);

			Assert.True(shown);
			Assert.Empty(screen.Table.HeroButtons);
		}

		[Fact]
		public void LibraryShowsOnlyTheTalentsItsFilterLetsThrough()
		{
			LibraryScreen screen = Flash.UniFlashPlayer.PushSwf<LibraryScreen>("FlashUI/library");
			Talent ordinary = new Talent(1) { Rarity = TalentRarity.Ordinary };
			Talent good = new Talent(2) { Rarity = TalentRarity.Good };
			screen.Library.AddRange(new[] { ordinary, good, new Talent(3) { Rarity = TalentRarity.Epic } });
			// shown is the container's own Talents collection, so the count taken here is before
			// the filter and the array read later is after it.
			var shown = screen.Control.GetChildByName<FlashView.Controls.Library.LibraryItemContainer<FlashView.Controls.Library.LibraryItem>>("inventoryButtonsContainer").Talents;
			int all = shown.Count;

			// Only RarityGood is set, so the ordinary and epic talents must drop out and only good
			// remains.
			screen.Control.Filter = new ViewModel.Models.LibraryFilter { RarityGood = true };

			Assert.Equal(3, all);
			Assert.Equal(new[] { good }, shown.ToArray());
		}
	}
}
