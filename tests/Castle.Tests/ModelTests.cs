/*
 * Exercises the model layer against static data that the constructor loads from the project's
 * Resources folder, so each test sees the shipped plans and map. Plan looks up a construction by
 * the CRC32 of its persistent id, which is the key the static data cache is indexed by. The tests
 * feed JSON to the model through Update, and a later update changes only the fields it names.
 */
using System.Collections.Generic;
using CastleTypes;
using CastleTypes.Utils;
using Lobby.Serialize;
using Lobby.Tools;
using ModelData;
using ModelData.BasicTypes;
using UnityEngine;
using Xunit;

namespace Castle.Tests
{
	public class ModelTests : EngineTest
	{
		public ModelTests()
		{
			// The data path is normalised to forward slashes before Resources/ is appended.
			StaticDataCache.LoadData(new StandaloneConfigLoader(Application.dataPath.Replace('\\', '/') + "/Resources/"));
		}

		private static Constructon Plan(string persistentId)
		{
			return StaticDataCache.Get<Constructon>(HashCalculator.CalculateCRC32(persistentId));
		}

		[Fact]
		public void TheTerritoryOpensItsFirstGradeFromTheMapData()
		{
			var map = new TerritoryMap(StaticDataCache.SocialRoot.Map);
			// A new territory map has no sections until a grade is opened.
			Assert.Equal(0, map.Width);

			map.ExpandToGrade(0);

			Assert.Equal(12, map.Width);
			Assert.Equal(12, map.Height);
			MapSection section = map.Sections[3, 5];
			// A section's coordinates are the origin (1012, 1140) plus 7 per cell: cell [3, 5]
			// gives (1012 + 21, 1140 + 35) = (1033, 1175).
			Assert.Equal(new Vector2(1012 + 3 * 7, 1140 + 5 * 7), section.GetCoords());
			Assert.False(section.IsLocked());
			// Closing the section to both building and decor makes it locked.
			section.isOpenForBuilding = false;
			section.isOpenForDecor = false;
			Assert.True(section.IsLocked());
		}

		[Fact]
		public void ABuildingIsBoughtForItsFirstLevelsPrice()
		{
			Constructon sawmill = Plan("sawmill");
			var model = new ModelData.ModelData();
			model.Update(JSONParser.Read("{\"Resources\": {\"Silver\": 99, \"Gold\": 5}}"));

			// The sawmill's first level costs 100 silver, so 99 is one short.
			Assert.Equal(100, sawmill.GetBuyPrice(new ConfigData()).Silver);
			Assert.False(model.CanBuyConstruction(sawmill, new ConfigData()));

			// This update lists only Silver, so Gold keeps the 5 it was given before.
			model.Update(JSONParser.Read("{\"Resources\": {\"Silver\": 100}}"));
			Assert.True(model.CanBuyConstruction(sawmill, new ConfigData()));
			Assert.Equal(5, model.Resources.Gold);
		}

		[Fact]
		public void ABuildingMovedToThePocketIsThereWhenTheMapLosesIt()
		{
			var model = new ModelData.ModelData();
			// Both updates carry the same keeper entry with id 7; only the Pocket and Buildings
			// lists differ between them.
			string building = "{\"ConstructionsKeeper\": [{\"Id\": 7, \"PersistentId\": " + Plan("sawmill").Id
				+ ", \"Level\": 1, \"Position\": {\"X\": 2, \"Y\": 3, \"Pitch\": 90}}], ";
			model.Update(JSONParser.Read(building + "\"Pocket\": [], \"Buildings\": [7]}"));
			Construction sawmill = model.Buildings.Get(7);
			Assert.Equal(90, sawmill.Position.Pitch);
			Assert.Equal("Sawmill", sawmill.GetPlan().Caption);

			var seenInPocket = new List<bool>();
			// The handler records, at the moment of removal, whether the pocket already holds the
			// building, so a true shows the pocket is filled before the map's list drops it.
			model.Buildings.OnRemoveEvent += (Set<Construction> set, Construction item) => seenInPocket.Add(model.Pocket.Contains(item));
			model.Update(JSONParser.Read(building + "\"Pocket\": [7], \"Buildings\": []}"));

			Assert.Equal(new List<bool> { true }, seenInPocket);
			// The pocket holds the very same object, not a new one.
			Assert.Same(sawmill, model.Pocket.Get(7));
			Assert.Equal(0, model.Buildings.Count);
		}
	}
}
