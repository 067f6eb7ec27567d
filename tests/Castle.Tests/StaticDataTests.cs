/*
 * Loads the static data from the Resources folder and checks lookups built on it: overrides of
 * named values, a building's footprint of sections, and the map editor's view of a grade. Data is
 * keyed by the CRC32 of a persistent id, and each test calls LoadData itself before it reads
 * anything.
 */
using System.Collections.Generic;
using System.IO;
using CastleTypes;
using CastleTypes.Utils;
using Lobby.Serialize;
using Lobby.Tools;
using Unity.Components.MapEditor;
using UnityEngine;
using Xunit;

namespace Castle.Tests
{
	public class StaticDataTests : EngineTest
	{
		/// <summary>The loader ComponentsLoadingManager.Start makes outside the editor in a non-shipping build.</summary>
		private static IConfigLoader ShippedData()
		{
			return new StandaloneConfigLoader(Application.dataPath.Replace('\\', '/') + "/Resources/");
		}

		[Fact]
		public void AnOverrideChangesTheNamedValue()
		{
			StaticDataCache.LoadData(ShippedData());

			// Each key names a persistent id or root, then a field path, with a trailing number
			// indexing a list: Levels.1 sets the element at index 1 to 75.
			StaticDataCache.ApplyOverrides(new List<KeyValuePair<string, string>>
			{
				new KeyValuePair<string, string>("tavern.Caption", "Inn"),
				new KeyValuePair<string, string>("root.LevelToFameTable.Levels.1", "75"),
			});

			Assert.Equal("Inn", StaticDataCache.Get<Constructon>(HashCalculator.CalculateCRC32("tavern")).Caption);
			Assert.Equal(75, StaticDataCache.SocialRoot.LevelToFameTable.Levels[1]);
		}

		[Fact]
		public void ABuildingTakesTheSectionsOfItsFootprint()
		{
			StaticDataCache.LoadData(ShippedData());

			Constructon tavern = StaticDataCache.Get<Constructon>(HashCalculator.CalculateCRC32("tavern"));
			byte[,] sections = Lobby.Tools.Utils.GetConstructionSections(tavern);
			// The tavern's footprint is a 3 by 3 grid of section values.
			Assert.Equal(new byte[,] { { 1, 2, 1 }, { 2, 2, 2 }, { 1, 2, 1 } }, sections);
			Assert.False(tavern.IsDecoration());
			Assert.True(StaticDataCache.Get<Constructon>(HashCalculator.CalculateCRC32("fountain")).IsDecoration());
		}

		[Fact]
		public void TheMapEditorOpensTheSectionsOfAGrade()
		{
			StaticDataCache.LoadData(ShippedData());
			DBMap map = StaticDataCache.SocialRoot.Map;

			var data = new MapData(map);
			data.AddGradeSections(map.Grades[0]);

			// The editor's grid is 20 wide; grade 0 opens cell 11,11 and leaves cell 12,0 closed.
			Assert.Equal(20, data.Width);
			Assert.True(data[11, 11].IsOpen);
			Assert.False(data[12, 0].IsOpen);
			// The centre's X and Z are the origin 1012, 1140 that the territory sections also
			// start from.
			Assert.Equal(new Vector3(1012, 27, 1140), data.Center);
		}
	}
}
