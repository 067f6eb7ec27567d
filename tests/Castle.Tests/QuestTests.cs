/*
 * Checks the quest window from an online start. The giver's icon opens either the objectives and
 * rewards of a started quest or the giver's dialogue for an offered one. Text reads a text field
 * by its path, and Sent checks which request went out for each action.
 */
using System.Linq;
using Flash;
using Player;
using Xunit;

namespace Castle.Tests
{
	/// <summary>The quest window's giver, rewards and actions, from the program's start.</summary>
	public class QuestTests : EngineTest
	{
		/// <summary>
		/// Prefix of the quest panel's paths.
		/// </summary>
		private const string Quest = "main/quest_mc/quest_pnl/";

		[Fact]
		public void AStartedQuestShowsItsRewardsAndItsQuickActionAsksTheServer()
		{
			StartOnline(0);
			ClickControl("main/quests_mc/questIcon_mc#2/quest_btn");

			Assert.Equal("First Steps (2 of 3)", Text(Quest + "textSmall"));
			Assert.Equal("300", Text(Quest + "rewardContainer/rewardItem#3/count_txt"));
			Assert.Equal("5", Text(Quest + "rewardContainer/rewardItem#4/count_txt"));
			// The objective's accept button asks for a quick action on objective 0 of quest 51.
			ClickControl(Quest + "objective_mc#2/accept_btn");

			Sent("QuestQuickAction", "{\"questId\":51,\"objective\":0}");
			// The panel must open without logging an invalid panel type.
			Assert.DoesNotContain("Invalid panel type", Log.ToString());
		}

		[Fact]
		public void AnOfferedQuestsGiverSpeaksAndTheEndOfHisWordsAcceptsIt()
		{
			// The player file's entry with persistentId 655440617 is switched to not accepted, so
			// the click opens the giver's dialogue instead of the quest panel.
			StartOnline(0, PlayerFile.Replace("\"persistentId\": 655440617, \"accepted\": true", "\"persistentId\": 655440617, \"accepted\": false"));
			ClickControl("main/quests_mc/questIcon_mc#2/quest_btn");

			Assert.Equal("Captain Aldric", Text("main/quest_mc/dialog_pnl/item1#2/npcName"));
			// The dialogue's end button accepts the quest, sending AcceptQuest for quest 51.
			ClickControl("main/quest_mc/dialog_pnl/end_btn");

			Sent("AcceptQuest", "{\"questId\":51}");
		}
	}
}
