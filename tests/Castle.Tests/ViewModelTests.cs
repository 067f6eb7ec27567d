using FlashView.Utils;
using ViewModel.Entities;
using ViewModel.Entities.Buildings;
using Xunit;

namespace Castle.Tests
{
	public class ViewModelTests
	{
		[Fact]
		public void CollectingAProductionBuildingSoundsTheResourcesOfItsFirstCycle()
		{
			var building = new ProductionBuilding();
			building.ProductionCycles.Add(new ProductionCycle { ProductionBonus = new ResourcePack { Silver = 10, Resource2 = 3, Gold = 1 } });
			building.ProductionCycles.Add(new ProductionCycle { ProductionBonus = new ResourcePack { Crystal = 5 } });

			Assert.Equal(new[] { "Resource2Collected", "SilverCollected" }, SoundProvider.GetProductionSounds(building));
			Assert.Equal(new[] { "SilverCollected" }, SoundProvider.GetProductionSounds(new Dwelling()));
			Assert.Empty(SoundProvider.GetProductionSounds(new ProductionBuilding()));
		}
	}
}
