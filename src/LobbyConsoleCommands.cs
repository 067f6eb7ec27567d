/*
 * Debug console commands for the lobby. Each public method carries a Config attribute with a
 * command name and receives the command's words as a string array. A typical command checks the
 * argument count, parses numbers with TryParse, and turns a typed id or name into a model or
 * static object through the private lookup helpers. It then hands the work to the injected
 * ActionManager and reports through CLI.Debug. Most lookups follow one pattern: a numeric argument
 * is used directly as an id, otherwise StaticDataCache data is scanned case-insensitively for an
 * exact match, and substring matches are printed as suggestions on failure. Only the wait command
 * touches the CLI command queue, holding it busy until a scene load or a timer tick releases it.
 */
using System;
using System.Collections.Generic;
using ModelData.Utils;
using CydeRa;
using CastleTypes.Utils;
using Lobby;
using Lobby.Configs;
using Lobby.GameServer;
using Lobby.Model;
using Lobby.Tools;
using Render;
using ViewControllers;

using CastleQuest = CastleTypes.Quest;
using ModelQuest = ModelData.Quest;


/// <summary>
/// Most commands reach game state through the ActionManager passed to the constructor;
/// AddFakeOfflineFriend goes through Accessor.ActionManager instead, and a few commands call
/// Accessor, StaticDataCache, Profiler or PerformanceController directly.
/// </summary>
public class LobbyConsoleCommands
{
	/// <summary>
	/// Set once in the constructor and only read afterwards; every request built by these commands
	/// goes through it.
	/// </summary>
	private readonly ActionManager _actionManager;

	public LobbyConsoleCommands(ActionManager actionManager)
	{
		_actionManager = actionManager;
	}

	/// <summary>
	/// Generate fake response and raise ModelData update event
	/// </summary>
	/// <param name="args"></param>
	[Config("fake_party_request")]
	public void FakePartyRequest(string[] args)
	{
		CLI.Debug("Send fake party request...");

		// The hard-coded reply holds a single response object with an empty FriendsData array, and
		// only that inner object is passed on to the model update.
		string fakePartyJson =
@"{
""response"":{
    ""FriendsData"":[]
}}";

		JSONObject jsonObject, jsonNode;
		// Parsing and the node lookup share one try block. On failure the console gets a short
		// notice, and the bare throw rethrows the original exception with its stack trace, so
		// UpdateModelData is never reached.
		try
		{
			jsonObject = JSONParser.Read(fakePartyJson);
			// If the response node is not a JSONObject, the as-cast yields null instead of
			// throwing.
			jsonNode = jsonObject.GetNode("response") as JSONObject;
		}
		catch (Exception)
		{
			CLI.Debug("Failed!");
			throw;
		}

		// Merges the parsed response into the ActionManager's current ModelData.
		_actionManager.UpdateModelData(jsonNode, _actionManager.ModelData, false);
	}

	[Config("reset_account")]
	public void ResetAccount(string[] args)
	{
		CLI.Debug("Sending reset request...");

		CLI.Debug(_actionManager.ResetAccount().ToString());
	}

	[Config("print_talents_roll")]
	public void PrintTalentsRoll(string[] args)
	{
		// A null logger means roll statistics are not being collected; the message names the
		// setting to enable and says a restart is needed.
		if (Accessor.TalentsRollLogger != null)
		{
			Accessor.TalentsRollLogger.PrintStats();
		}
		else
		{
			CLI.Info("To use it you must enable 'log_talent_roll_stats' and restart Castle.");
		}
	}

	[Config("reload_configs")]
	public void ReloadConfigs(string[] args)
	{
		// Order matters here: the config file is reloaded into Config first, then performance
		// settings are loaded, and only after that are they applied, so the apply step sees the
		// fresh values.
		CLI.Load(Config.SocialConfigFileName, Scope.App, new[] { typeof(Config) });
		PerformanceController.LoadSettings();
		PerformanceController.ApplySettings();
	}

	[Config("change_fraction")]
	public void ChangeFraction(string[] args)
	{
		CLI.Debug("Change fraction...");

		// The request result is printed before Quit, because the application shuts down as soon as
		// the fraction change call returns.
		CLI.Debug(_actionManager.ChangeFraction().ToString());

		UnityEngine.Application.Quit();
	}


	[Config("profiler_store")]
	public void ProfilerStore(string[] args)
	{
		Profiler.Store();
    }

	[Config("profiler_start")]
	public void ProfilerStart(string[] args)
	{
		// Only args[0] is used as the section name; any further words are ignored.
		if (args.Length < 1)
		{
			CLI.Debug("profiler_start can't be excuted without name of the section");
			return;
		}

		CLI.Debug("Profiler start \"{0}\"", args[0]);
		Profiler.Start(args[0]);
    }

	[Config("profiler_stop")]
	public void ProfilerStop(string[] args)
	{
		// Mirrors profiler_start: one section name in args[0] is required, otherwise the command
		// prints a notice and returns.
		if (args.Length < 1)
		{
			CLI.Debug("profiler_stop can't be excuted without name of the section");
			return;
		}

		CLI.Debug("Profiler stop \"{0}\"", args[0]);
		Profiler.Stop(args[0]);
    }

	[Config("wait")]
	public void Wait(string[] args)
	{
		if (args.Length < 1)
		{
			CLI.Debug("wait can't be excuted without args");
			return;
		}

		// Declared and set to null first so the lambda assigned below can name itself and
		// unsubscribe; a local lambda cannot use its own variable inside its own initializer.
		Action unlock = null;

		// Any first argument other than start or time falls through the switch and does nothing.
		switch (args[0])
		{
			case "start":
				// If the scene is already loaded there is nothing to wait for, so the queue is
				// left alone and the next command runs at once.
				if (!Accessor.IsSceneLoaded)
				{
					CLI.Debug("wait start");

					// Runs on the first SceneLoaded after this point: it detaches itself so later
					// scene loads do not touch the queue, then clears the busy flag so queued
					// commands continue.
					unlock = () =>
					{
						CLI.Debug("wait start ended");
						Accessor.SceneLoaded -= unlock;
						CLI.CommandsManager.CommandsQueueBusy = false;
						return;
					};

					// The busy flag is raised before the handler is attached, so the handler can
					// never clear it before it was set.
					CLI.CommandsManager.CommandsQueueBusy = true;
					Accessor.SceneLoaded += unlock;
				}
				break;
			case "time":
				if (args.Length < 2)
				{
					CLI.Debug("wait time can't be excuted without args");
					return;
				}

				float time;
				// Parsing uses the current culture, so the decimal separator follows it; a bad
				// number prints the same message as a missing one.
				if ( !float.TryParse(args[1], out time) )
				{
					CLI.Debug("wait time can't be excuted without args");
					return;
				}

				CLI.Debug("wait time");

				// The shared Accessor.UnityTimer is captured so the handler stops and detaches the
				// same instance it was attached to.
				var timer = Accessor.UnityTimer;
				unlock = () =>
				{
					CLI.Debug("wait time ended");
					timer.Stop();
					timer.TickEvent -= unlock;
					CLI.CommandsManager.CommandsQueueBusy = false;
					return;
				};

				CLI.CommandsManager.CommandsQueueBusy = true;
				// Stopping first halts any run already in progress on the shared timer. Then the
				// handler is attached and the timer started with the parsed time; for wait time
				// 2.5 the queue stays busy until the first TickEvent, which stops the timer,
				// detaches the handler and frees the queue.
				timer.Stop();
				timer.TickEvent += unlock;
				timer.Run(time, true);
				break;
		}
	}

	[Config("add_fake_offline_friend")]
	public void AddFakeOfflineFriend(string[] args)
	{
		// The image path is a fixed file name appended to Config.OfflineFriendsImageRoot; gender,
		// side, the number 1000 and the true flag are literals, so every call creates the same
		// friend.
		var pic = string.Format("{0}fk_that_guy_small.png", Config.OfflineFriendsImageRoot);
		Accessor.ActionManager.CreateFakeFriend(ModelData.FriendGender.Male, ModelData.FriendSide.Dark, 1000, pic, true);
	}

	[Config("set_fat_client")]
	public void SetFatClient(string[] args)
	{
		// Exactly one argument is required. Only 1 and true, compared case-sensitively, enable the
		// local logic through SetDisabled(false); anything else, such as 0, false or True,
		// disables it.
		if (args.Length != 1)
		{
			CLI.Debug("set_fat_client 0|1");
			return;
		}

		if (args[0] == "1" || args[0] == "true")
		{
			CLI.Debug("SetFatClient is true");
			_actionManager.LocalLogic.SetDisabled(false);
        }
        else
        {
			CLI.Debug("SetFatClient is false");
			_actionManager.LocalLogic.SetDisabled(true);
        }
    }

	[Config("finish_production")]
	public void FinishProduction(string[] args)
	{
        // Worked cases: no argument leaves id at -1; a non-numeric argument makes TryParse write
        // 0; 12 gives 12. The chosen id goes to FinishProduction unchanged.
        int id = -1;
        if(args.Length > 0)
        {
            int.TryParse(args[0], out id);
        }
        
		CLI.Debug("Finish production - OK", id);
		_actionManager.FinishProduction(id);
	}


	[Config("change_last_login")]
	public void ChangeLastLogin(string[] args)
	{
		CLI.Debug("Change last login time to yesterday...");
		CLI.Debug(_actionManager.ChangeLastLogin().ToString());
	}


	[Config("change_PA_end")]
	public void ChangePAEnd(string[] args)
	{
		// Exactly one argument, a whole number of seconds; int.TryParse also accepts a leading
		// minus sign.
		if (args.Length != 1)
		{
			CLI.Debug("change_PA_end [seconds]");
			return;
		}

		int sec;
		if (int.TryParse(args[0], out sec))
		{
			CLI.Debug("Premium account end add {0} seconds", sec);
			_actionManager.ChangePAEnd(sec);
		}
		else
			CLI.Debug("change_PA_end [seconds]");
	}

	[Config("decrease_energy")]
	public void DecreseEnergy(string[] args)
	{
		// Needs a hero, given as a numeric model id or a name or persistent id resolved by
		// GetHero, and an integer amount. The amount is parsed first, so a bad number is reported
		// without any hero lookup. An unknown hero ends quietly here because GetHero has already
		// printed its suggestions.
		if (args.Length < 2)
		{
			CLI.Debug("DecreaseEnergy can't be excuted without hero_id and energy value");
			return;
		}

		int guard;
		if (int.TryParse(args[1], out guard))
		{			
			var hero = GetHero(args[0]);
			if (hero != null)
			{				
				CLI.Debug("Decreasing Heroe's Energy. Hero: {0}, Energy: {1} ...", args[0], args[1]);
				_actionManager.DecreaseEnergy(hero, guard);

				CLI.Debug("Done!");
			}
		}
		else
		{
			CLI.Debug("Wrong param type!");
			return;
		}
	}


	[Config("show_investments")]
	public void ShowInvestments(string[] args)
	{
		// Prints one line per guild investment record and then the count; an empty list prints
		// only Total: 0.
		foreach(ModelData.GuildInvestEvent invest in _actionManager.GuildData.InvestStatistics)
		{
			CLI.Debug("id: {0}, auid: {1}; amount: {2}; time: {3}", 
				invest.Id, invest.auid, invest.amount, invest.timestamp);
		}
		
		CLI.Debug("Total: {0}", _actionManager.GuildData.InvestStatistics.Count);
	}

	[Config("show_heroes")]
	public void ShowHeroes(string[] args)
	{
		foreach (var hero in _actionManager.ModelData.Heroes)
		{
			// Each model hero's PersistentId is looked up in static data to get its display name.
			var class_hero = StaticDataCache.Get<CastleTypes.Hero>(hero.PersistentId);
			CLI.Debug("Id: {0}, Name: {1};", hero.Id, class_hero.heroName);
		}
	}

	[Config("show_talents")]
	public void ShowTalents(string[] args)
	{
		foreach (var talent in _actionManager.ModelData.UserInventory)
		{
			var class_talent = StaticDataCache.Get<CastleTypes.Talent>(talent.PersistentId);
			CLI.Debug("Id: {0}, Name: {1}, Points: {2}", talent.Id, class_talent.caption, talent.Points);
		}
	}

	[Config("show_all_talents")]
	public void ShowAllTalents(string[] args)
	{
		// -1 means no hero filter. A non-numeric argument makes TryParse write 0, which keeps only
		// a hero whose Id is 0. The filter applies only to the hero loop; the inventory list below
		// is always printed in full.
		int heroId = -1;
		if (args.Length > 0)
		{
			int.TryParse(args[0], out heroId);
		}

		foreach (var talent in _actionManager.ModelData.UserInventory)
		{
			var class_talent = StaticDataCache.Get<CastleTypes.Talent>(talent.PersistentId);
			CLI.Debug("Id: {0}, Name: {1}, Points: {2}", talent.Id, class_talent.caption, talent.Points);
		}
        foreach (var hero in _actionManager.ModelData.Heroes)
        {
			if (heroId != -1 && heroId != hero.Id)
				continue;
            // Only the TalentSet values are printed, each tagged with its hero's class_name and
            // Id.
            foreach (var pair_talent in hero.TalentSet)
            {
                var talent = pair_talent.Value;
				var class_talent = StaticDataCache.Get<CastleTypes.Talent>(talent.PersistentId);
                CLI.Debug("Hero: {3}[{4}], Name: {1}[{0}], Points: {2}", talent.Id, class_talent.caption, talent.Points, 
					hero.class_name, hero.Id );
            }
        }
	}

	[Config("show_buildings")]
	public void ShowBuildings(string[] args)
	{
		foreach( var building in _actionManager.ModelData.Buildings )
		{
			// The level comes from the model building and the caption from its static construction
			// record.
			var staticConstructiion = StaticDataCache.Get<CastleTypes.Constructon>(building.PersistentId);
			CLI.Debug("Id: {0}, Name: {1}, Level: {2};", building.Id, staticConstructiion.Caption, building.Level);
		}
	}

	[Config("increase_building_lvl")]
	public void IncreaseBuildingLvl(string[] args)
	{
		// The increment defaults to 1 and is read only when exactly two arguments are given; an
		// unparseable second argument makes TryParse set it to 0. The first argument must parse as
		// an int, and GetConstructionByString then matches it against model construction ids, so
		// names are not accepted. Example: increase_building_lvl 42 3 raises construction 42 by 3.
		if (args.Length < 1)
		{
			CLI.Debug("IncreaseBuildingLvl can't be excuted without building_id");
			return;
		}

		int id;
		int inc = 1;

		if (args.Length == 2)
		{
			int.TryParse(args[1], out inc);
		}

		if(int.TryParse(args[0], out id))
		{			
			var construction = GetConstructionByString(args[0]);
			if (construction != null)
			{								
				CLI.Debug("Increasing Building Level. Building: {0}, Level: {1} ...", args[0], inc);
				_actionManager.IncreaseBuildingLvl(construction, inc);

				CLI.Debug("Done!");
			}
		}
		else
		{
			CLI.Debug("Wrong param type!");
			return;
		}

	}

	/// <summary>
	/// Resolves a quest from static data. A numeric argument is matched against quest Id; anything
	/// else is matched against persistentId with both sides lower-cased. The first match in GetAll
	/// order wins, null means no match, and unlike the other lookups no suggestions are printed.
	/// </summary>
	private CastleTypes.Quest FindQuest( string id )
	{
		int questId;
		if (int.TryParse(id, out questId))
		{
			foreach (var quest in StaticDataCache.GetAll<CastleTypes.Quest>())
				if (quest.Id == questId)
					return quest;
		}
		else
		{
			string idLowerCased = id.ToLower();
			foreach (var quest in StaticDataCache.GetAll<CastleTypes.Quest>())
				if (quest.persistentId.ToLower() == idLowerCased)
					return quest;
		}
		return null;
	}

	[Config("add_to_pocket")]
	public void AddToPocket(string[] args)
	{
		if (args.Length < 1)
		{
			CLI.Debug("AddToPocket can't be excuted without construction_id");
			return;
		}

		// quantity stays 0 when there is no second argument or it fails to parse. A numeric first
		// argument is passed on as a construction id without any check against static data.
		int quantity = 0;
		if(args.Length > 1)
		{
			int.TryParse(args[1], out quantity);			
		}

		int Id;
		if (int.TryParse(args[0], out Id))
		{
			_actionManager.AddToPocket(Id, quantity);
			CLI.Debug("Done!");
		}
		else
		{
			List<CastleTypes.Constructon> data_list = StaticDataCache.GetAll<CastleTypes.Constructon>();
			var variants = new List<CastleTypes.Constructon>();

			// One pass does two jobs: every construction whose lower-cased persistentId contains
			// the argument becomes a suggestion, and an exact case-insensitive match acts at once
			// and returns. Suggestions gathered before an exact match are therefore dropped
			// unprinted.
			foreach( CastleTypes.Constructon building in data_list)
			{
				if (building.persistentId.ToLower().IndexOf(args[0].ToLower()) != -1)
					variants.Add(building);

				if (building.persistentId.ToLower() == args[0].ToLower())
				{
					_actionManager.AddToPocket(building.Id, quantity);
					CLI.Debug("Done!");
					return;
				}
			}

			CLI.Debug("Construction {0} not found!", args[0]);

			// Prints at most 31 suggestions: after the 31st line the counter is 31, the check
			// counter > 30 fires, the notice is printed and the loop stops.
			int counter = 0;
			CLI.Debug("Possible variants:");
			foreach(CastleTypes.Constructon variant in variants)
			{
				CLI.Debug("\"" + variant.persistentId + "\"");
				++counter;
				if (counter > 30)
				{
					CLI.Debug("Too many variants!");
					break;
				}
			}				
		}
	}

	[Config("add_quest")]
	public void AddQuest(string[] args)
	{
		if (args.Length < 1)
		{
			CLI.Debug("AddQuest can't be excuted without quest_id");
			return;
		}

		CLI.Debug("Adding Quest {0} ...", args[0]);

		int Id;
		// Same lookup scheme as add_to_pocket, but over static quests: a numeric argument goes
		// straight to AddQuest as a static quest id; otherwise an exact case-insensitive
		// persistentId match is used and partial matches are listed on failure, capped at 31
		// lines.
		if (int.TryParse(args[0], out Id))
		{
			_actionManager.AddQuest(Id);
			CLI.Debug("Done!");
		}
		else
		{			
			List<CastleQuest> questList = StaticDataCache.GetAll<CastleQuest>();
			var questVariants = new List<CastleQuest>();
			
			foreach( CastleQuest quest in questList)
			{
				if (quest.persistentId.ToLower().IndexOf(args[0].ToLower()) != -1)
					questVariants.Add(quest);

				if (quest.persistentId.ToLower() == args[0].ToLower())
				{
					_actionManager.AddQuest(quest.Id);
					CLI.Debug("Done!");
					return;
				}
			}

			CLI.Debug("Quest {0} not found!", args[0]);

			int counter = 0;
			CLI.Debug("Possible variants:");
			foreach(CastleQuest variant in questVariants)
			{
				CLI.Debug("\"" + variant.persistentId + "\"");
				++counter;
				if (counter > 30)
				{
					CLI.Debug("Too many variants!");
					break;
				}
			}


		}
	}

	[Config("complete_objective")]
	public void CompleteObjective(string[] args)
	{
		// With no arguments every objective is completed at once. Otherwise two or three arguments
		// are required: quest, objective index, and an optional value.
		if (args.Length == 0)
		{
			CLI.Debug("Complete all objectives");
			_actionManager.CompleteAllObjectives();
			return;
		}

		if (args.Length < 2 || args.Length > 3)
		{
			CLI.Debug("complete_objective <quest> <objective> [<value>]");
			return;
		}

		// FindQuest accepts a numeric static id or a persistent id in any letter case.
		var quest = FindQuest(args[0]);
		if (quest == null)
		{
			CLI.Debug("Quest \"{0}\" not found", args[0]);
			return;
		}

		int objIndex;
		if (!int.TryParse(args[1], out objIndex))
		{
			CLI.Debug("Objective index \"{0}\" is not valid number", args[1]);
			return;
		}
		// An index outside the static quest's objective list ends the command without a message;
		// with 3 objectives, 0 to 2 pass and 3 stops here.
		if (objIndex < 0 || objIndex >= quest.objectives.Count)
			return;

		ModelQuest modelQuest = null;
		// The player's copy is found by comparing each active quest's persistentId with the static
		// quest's numeric Id; a quest that exists in static data but is not active is reported and
		// the command stops.
		foreach (var q in _actionManager.ModelData.ActiveQuests)
		{
			if (q.persistentId == quest.Id)
			{
				modelQuest = q;
				break;
			}
		}

		if (modelQuest == null)
		{
			CLI.Debug("Quest \"{0}\" not found in active quests", args[0]);
			return;
		}

		ModelData.Objective modelObjective = null;
		// The model objective is matched by its index field, not by its position in the list, so
		// list order does not matter.
		foreach (var obj in modelQuest.objectives)
		{
			if (obj.index == objIndex)
			{
				modelObjective = obj;
				break;
			}
		}
		if (modelObjective == null)
		{
			CLI.Debug("Cannot find objective with index {0}, total objectives in quest {1}", objIndex, quest.objectives.Count);
			return;
		}

		// The default target is the static objective's required value, so two arguments mark the
		// objective fully done. A third argument overrides it; if it fails to parse the command
		// stops before any request is built.
		int newValue = quest.objectives[objIndex].value;

		if (args.Length > 2 && !int.TryParse(args[2], out newValue))
		{
			CLI.Debug("Value \"{0}\" is not valid number", args[2]);
			return;
		}

		// Instead of an ActionManager helper, a ForceCompleteObjectiveRequest is built directly
		// and queued with SynchronizationState.Objects; the ActionManager's PrettyJson setting is
		// passed into it.
		var newRequest = new ModelData.ForceCompleteObjectiveRequest(modelQuest, modelObjective, newValue, _actionManager.PrettyJson);

		_actionManager.AddRequest(newRequest, SynchronizationState.Objects);
	}


	[Config("hire_hero")]
	public void HireHero(string[] args)
	{
		if (args.Length < 1)
		{
			CLI.Debug("HireHero can't be excuted without hero_id");
			return;
		}

		CLI.Debug("Hiring Hero {0} ...", args[0]);

		// GetHeroClassId yields a static hero id, either a number taken as typed or the Id of an
		// exact name or persistent id match; -1 means not found, and the suggestions have already
		// been printed.
		var classId = GetHeroClassId(args[0]);

		if (classId != -1)
		{
			_actionManager.HireHero(classId);
			CLI.Debug("Done!");
		}
	}

	[Config("buy_hero")]
	public void BuyHero(string[] args)
	{
		if (args.Length < 1)
		{
			CLI.Debug("BuyHero can't be excuted without hero_id");
			return;
		}

		CLI.Debug("Buying Hero {0} ...", args[0]);

		var classId = GetHeroClassId(args[0]);

		if (classId != -1)
		{
			// BuyHero, BuyHeroGold and HireHero resolve the hero the same way and differ only in
			// the ActionManager method they call.
			_actionManager.BuyHero(classId);
			CLI.Debug("Done!");
		}
	}

	[Config("buy_hero_gold")]
	public void BuyHeroGold(string[] args)
	{
		if (args.Length < 1)
		{
			CLI.Debug("BuyHeroGold can't be excuted without hero_id");
			return;
		}

		CLI.Debug("Buying Hero {0} ...", args[0]);

		var classId = GetHeroClassId(args[0]);

		if (classId != -1)
		{
			_actionManager.BuyHeroGold(classId);
			CLI.Debug("Done!");
		}
	}

	[Config("buy_special_hero")]
	public void BuySpecialHero(string[] args)
	{
		CLI.Debug("Buying Special Hero...");
		_actionManager.BuySpecialHero();
		CLI.Debug("Done!");
	}

	[Config("set_guard")]
	public void SetGuard(string[] args)
	{
		if (args.Length < 2)
		{
			CLI.Debug("set_guard can't be excuted without hero_id and guard value");
			return;
		}

		int guard;
		if (int.TryParse(args[1], out guard))
		{			
			// Same shape as decrease_energy: the integer is parsed before the hero lookup, and
			// GetHero reports unknown heroes itself.
			var hero = GetHero(args[0]);
			if (hero != null)
			{				
				CLI.Debug("Set guard. Hero: {0}, Guard: {1} ...", args[0], args[1]);
				_actionManager.SetGuard(hero, guard);

				CLI.Debug("Done!");
			}
		}
		else
		{
			CLI.Debug("Wrong param type!");
			return;
		}
	}

	[Config("add_favorite")]
	public void AddFavorite(string[] args)
	{
		if (args.Length < 1)
		{
			CLI.Debug("AddFavorite can't be excuted without friend_id");
			return;
		}

		CLI.Debug("Adding Favorite {0} ...", args[0]);

		long numFriendId;
		// Friend ids are parsed as long; a non-numeric argument is dropped silently after the
		// Adding line has already been printed.
		if (long.TryParse(args[0], out numFriendId))
		{
			_actionManager.AddFriendToFavorites(numFriendId);
			CLI.Debug("Done!");
		}
	}

	[Config("remove_friend")]
	public void RemoveFriend(string[] args)
	{
		if (args.Length < 1)
		{
			CLI.Debug("Remove friend can't be excuted without friend_auid");
			return;
		}

		CLI.Debug("Remove friend {0} ...", args[0]);

		long numFriendId;
		// Same as add_favorite: only a numeric id reaches RemoveFriend, and anything else ends
		// without a message after the Remove line.
		if (long.TryParse(args[0], out numFriendId))
		{
			_actionManager.RemoveFriend(numFriendId);
			CLI.Debug("Done!");
		}
	}

	[Config("add_fake_invites")]
	public void AddFakeFriends(string[] args)
	{
		CLI.Debug("Adding FakeInvites...");
		_actionManager.AddFakeFriends();
		CLI.Debug("Done!");
	}

	[Config("set_lamp_last_drop")]
	public void SetLampLastDropTime(string[] args)
	{
		CLI.Debug("SetLampLastDropTime {0}...", args);
		int shiftSeconds = 0;
		// With no argument or a non-number the shift is 86400 seconds, that is 24 hours; otherwise
		// the parsed count is used, such as 3600.
		if (args.Length == 0 || !int.TryParse(args[0], out shiftSeconds))
		{
			shiftSeconds = 86400;
		}
		_actionManager.SetLampLastDropTime(shiftSeconds);
		CLI.Debug("Done!");
	}

	/// <summary>
	/// Numeric input is treated as a model hero id and returned from Heroes.Get directly, with no
	/// not-found message and no suggestions. Text is matched against static heroes by heroName or
	/// persistentId, ignoring case. An exact match then looks for an owned model hero whose
	/// class_name equals that persistentId. If the player does not own it, the scan continues and
	/// may end in the not-found output.
	/// </summary>
	private ModelData.Hero GetHero(string arg)
	{		
		long numHeroId;

		var heroVariants = new List<CastleTypes.Hero>();

		if (long.TryParse(arg, out numHeroId))
		{
			return _actionManager.ModelData.Heroes.Get(numHeroId);
		}
		else
		{					
			List<CastleTypes.Hero> heroList = StaticDataCache.GetAll<CastleTypes.Hero>();
			foreach( CastleTypes.Hero hero in heroList)
			{
				if (hero.heroName.ToLower().IndexOf(arg.ToLower()) != -1 || hero.persistentId.ToLower().IndexOf(arg.ToLower()) != -1)
					heroVariants.Add(hero);
				
				if (hero.heroName.ToLower() == arg.ToLower() || hero.persistentId.ToLower() == arg.ToLower())
				{
					foreach (ModelData.Hero model_hero in _actionManager.ModelData.Heroes)
					{
						if (model_hero.class_name == hero.persistentId)
						{
							return model_hero;
						}
					}
				}
			}
		}

		// Reached only for text input. The suggestions are every static hero whose name or
		// persistentId contains the text, owned or not, capped at 31 lines.
		CLI.Debug("Hero {0} not found!", arg);

		int counter = 0;					
		CLI.Debug("Possible variants:");
		foreach (CastleTypes.Hero hero in heroVariants)
		{
			CLI.Debug("\"" + hero.heroName + "\" [" + hero.persistentId + "]");
			++counter;
			if (counter > 30)
			{
				CLI.Debug("Too many variants!");
				break;
			}
		}					

		return null;
	}

	/// <summary>
	/// Skins are read from the model object named SkinsKeeper as a Keeper of Skin. A number is used
	/// as a model skin id. Text is matched case-insensitively against static HeroSkin
	/// persistentIds, and an exact match is tied to a model skin whose PersistentId equals the
	/// CRC32 of that static persistentId.
	/// </summary>
	private ModelData.Skin GetSkin(string arg)
	{
		long skinId;

		var keeper = _actionManager.ModelData.GetObjectByName("SkinsKeeper") as ModelData.BasicTypes.Keeper<ModelData.Skin>;

		var skinVariants = new List<CastleTypes.HeroSkin>();

		if (long.TryParse(arg, out skinId))
		{
			return keeper.Get(skinId);
		}
		else
		{
			List<CastleTypes.HeroSkin> heroList = StaticDataCache.GetAll<CastleTypes.HeroSkin>();
			foreach (CastleTypes.HeroSkin hero in heroList)
			{
				if (hero.persistentId.ToLower().IndexOf(arg.ToLower()) != -1)
					skinVariants.Add(hero);

				if (hero.persistentId.ToLower() == arg.ToLower())
				{
					foreach (ModelData.Skin model_skin in keeper.GetSortedList())
					{
						// Model skins hold the CRC32 hash of the static persistent id rather than
						// the string itself, so the hash is computed here for the comparison.
						if (model_skin.PersistentId == CastleTypes.Utils.HashCalculator.CalculateCRC32(hero.persistentId))
						{
							return model_skin;
						}
					}
				}
			}
		}

		CLI.Debug("Skin {0} not found!", arg);

		int counter = 0;
		CLI.Debug("Possible variants:");
		foreach (CastleTypes.HeroSkin skin in skinVariants)
		{
			CLI.Debug("\"" + skin.persistentId + "\"");
			++counter;
			if (counter > 30)
			{
				CLI.Debug("Too many variants!");
				break;
			}
		}

		return null;
	}

	/// <summary>
	/// Unlike GetHero, this returns a static hero id and does not require the player to own the
	/// hero. A numeric argument is returned unchecked; text returns the Id of the first static hero
	/// whose name or persistentId equals it, ignoring case. -1 signals failure, so a typed -1
	/// parses and is then treated by callers as not found.
	/// </summary>
	private int GetHeroClassId(string arg)
	{
		int numHeroId;

		var heroVariants = new List<CastleTypes.Hero>();

		if (int.TryParse(arg, out numHeroId))
		{
			return numHeroId;
		}
		else
		{					
			List<CastleTypes.Hero> heroList = StaticDataCache.GetAll<CastleTypes.Hero>();
			foreach( CastleTypes.Hero hero in heroList)
			{
				if (hero.heroName.ToLower().IndexOf(arg.ToLower()) != -1 || hero.persistentId.ToLower().IndexOf(arg.ToLower()) != -1)
					heroVariants.Add(hero);
				
				if (hero.heroName.ToLower() == arg.ToLower() || hero.persistentId.ToLower() == arg.ToLower())
					return hero.Id;
			}
		}

		CLI.Debug("Hero {0} not found!", arg);

		int counter = 0;					
		CLI.Debug("Possible variants:");
		foreach (CastleTypes.Hero hero in heroVariants)
		{
			CLI.Debug("\"" + hero.heroName + "\" [" + hero.persistentId + "]");
			++counter;
			if (counter > 30)
			{
				CLI.Debug("Too many variants!");
				break;
			}
		}					

		return -1;
	}


	[Config("set_new_status")]
	public void SetNewStatus(string[] args)
	{
		if (args.Length == 0)
		{
			CLI.Debug("Set New Status can't be excuted without talent_id param");
			return;
		}

		long Id;

		// The id is a model inventory id parsed as long, not a static talent id.
		if (long.TryParse(args[0], out Id))
		{
			var talent = _actionManager.ModelData.UserInventory.Get(Id);

			CLI.Debug("Setting new status. Talent_id: {0} ...", args[0]);
			_actionManager.SetNewStatus(talent);
			CLI.Debug("Done!");
		}
		else
		{
			CLI.Debug("Wrong param type!");
			return;
		}
	}

	[Config("add_talent")]
	public void AddTalent(string[] args)
	{
		if (args.Length == 0)
		{
			CLI.Debug("Add Talent can't be excuted without static_talent_id param");
			return;
		}

		int Id;

		// A numeric argument is checked against static talents before the add; text is resolved by
		// scanning all static talents.
		if (int.TryParse(args[0], out Id))
		{
			var talent = StaticDataCache.Get<CastleTypes.Talent>(Id);

			if (talent != null)
			{
				CLI.Debug("Adding talent to UserInventory. Talent_id: {0} ...", args[0]);

				_actionManager.AddTalent(Id);

				CLI.Debug("Done!");
			}
			else
			{
				CLI.Debug("Invalid Talent_id!");
			}
		}
		else
		{
			List<CastleTypes.Talent> talents = StaticDataCache.GetAll<CastleTypes.Talent>();
			var talentVariants = new List<CastleTypes.Talent>();

			// Suggestions match on persistentId, name or caption, but an exact hit counts only on
			// persistentId or name, so a full caption lists the talent without adding it.
			foreach (CastleTypes.Talent talent in talents)
			{
				if ( talent.persistentId.ToLower().IndexOf(args[0].ToLower()) != -1 || // The same persistentIds
				     talent.name.ToLower().IndexOf(args[0].ToLower()) != -1 || // The same names
					 talent.caption.ToLower().IndexOf(args[0].ToLower()) != -1 ) // The same localized names
					talentVariants.Add(talent);

				if ( talent.persistentId.ToLower() == args[0].ToLower() || // The same persistentId
					 talent.name.ToLower() == args[0].ToLower()) // The same name
				{
					CLI.Debug("Adding talent to UserInventory. Talent_id: {0} ...", args[0]);
					_actionManager.AddTalent(talent.Id);
					CLI.Debug("Done!");
					return;
				}
				
			}

			// No one talent was found
			CLI.Debug("Talent {0} not found!", args[0]);

			int counter = 0;
			CLI.Debug("Possible variants:");
			foreach (CastleTypes.Talent talent in talentVariants)
			{
				CLI.Debug("\"" + talent.name + "\"" + " [" + talent.persistentId +"]");
				++counter;
				if (counter > 30)
				{
					CLI.Debug("Too many variants!");
					break;
				}
			}
		}
	}
    
	[Config("remove_talent")]
	public void RemoveTalent(string[] args)
	{
		if (args.Length == 0)
		{
			CLI.Debug("Invalid arguments. Usage: remove_talent %TALENT_STATIC_ID%");
			return;
		}

		long Id;
		// A non-numeric argument ends the command without any message. The inventory talent is
		// wrapped in a one-item list because RemoveTalents takes a list.
		if (long.TryParse(args[0], out Id))
		{
			var talent = _actionManager.ModelData.UserInventory.Get(Id);

			CLI.Debug("Removing talent from UserInventory. Talent_id: {0} ...", args[0]);

			_actionManager.RemoveTalents(new List<ModelData.Talent>{ talent });

			CLI.Debug("Talent '{0}' was removed", args[0]);
        }
	}


	[Config("upgrade_talent")]
	public void UpgradeTalent(string[] args)
	{
		if (args.Length < 2)
		{
			CLI.Debug("Upgrade Talent can't be excuted without talent_id and points params");
			return;
		}

		long numTalentId;
		int numAmount;

		// Both parses must succeed: the talent id as a long and the point amount as an int.
		if (long.TryParse(args[0], out numTalentId) && 
            int.TryParse(args[1], out numAmount))
		{
			var talent = _actionManager.ModelData.UserInventory.Get(numTalentId);
            
            CLI.Debug("Upgrading talent with talent_id: {0} ...", numTalentId);

            // If the inventory has no talent with this id, every hero's TalentSet is searched. The
            // loops do not break, so when several entries share the id the last one visited wins.
            if (talent == null)
            {
                foreach (var hero in _actionManager.ModelData.Heroes)
                {
                    foreach (KeyValuePair<int, ModelData.Talent> pair in hero.TalentSet)
                    {
                        if (pair.Value != null 
                            && pair.Value.Id == numTalentId)
                            talent = pair.Value;
                    }
                }
            }

			if (talent != null)
			{
				_actionManager.UpgradeTalent(talent, numAmount);
				CLI.Debug("Done!");
			}
			else
			{
				CLI.Debug("Talent not found!");
			}
		}
		else
		{
			CLI.Debug("Error parsing params!");
		}
	}

	[Config("clear_soulbound")]
	public void ClearSoulbound(string[] args)
	{
		_actionManager.ClearSoulbound();
		CLI.Debug("All soulbounds cleared!");
	}

	[Config("reset_counters")]
	public void ResetCounters(string[] args)
	{
		_actionManager.ResetCounters();
		CLI.Debug("changeFraction, changeNick counters and IsBuyHeroComplete are reseted!");
	}

	[Config("clear_mm")]
	public void ClearMm(string[] args)
	{
		_actionManager.ClearMm();
		CLI.Debug("MatchMaking session is destroyed!");
	}


	[Config("change_map")]
	public void ChangeMap(string[] args)
	{
		if (args.Length < 1)
		{
			CLI.Debug("ChangeMap can't be excuted without map_name");
			return;
		}

		CLI.Debug("Changing Map to {0} ...", args[0]);		
		_actionManager.ChangeMap(args[0]);

		CLI.Debug("Done!");
	}


	[Config("add_all_talents")]
	public void AddAllTalents(string[] args)
	{
		_actionManager.AddAllTalents();
		CLI.Debug("All Talents are added!");
	}

	[Config("ban_me")]
	public void BanAccount(string[] args)
	{
		// Needs at least two arguments: a duration parsed as int and printed as minutes, and a
		// reason taken from args[1] only; any further words are ignored.
		if (args.Length >= 2)
		{
			int val;
			if (int.TryParse(args[0], out val))
			{
				string reason = args[1];
				_actionManager.BanAccount(val, reason);
				CLI.Debug("Account banned for {0} minutes.", val.ToString());
			}
			else
			{
				CLI.Debug("Ban time must be specified to ban account!");
			}
		}
		else
		{
			CLI.Debug("Bun_me can't be executed without bantime and banreason!");
		}
	}


	[Config("show_static_talents")]
	public void ShowStaticTalents(string[] args)
	{
		List<CastleTypes.Talent> talents = StaticDataCache.GetAll<CastleTypes.Talent>();

		foreach(CastleTypes.Talent talent in talents)
		{
			CLI.Debug("Id: {0}, Name: {1};", talent.persistentId, talent.name);
		}
	}

	[Config("show_static_talent")]
	public void ShowStaticTalent(string[] args)
	{
		int Id;

		// The argument must be a numeric static talent id; an id with no matching talent prints
		// nothing.
		if (args.Length == 0 || !int.TryParse(args[0], out Id))
		{
			CLI.Debug("ShowStaticTalent can't be excuted without arguments");
			return;
		}

		CastleTypes.Talent talent = StaticDataCache.Get<CastleTypes.Talent>(Id);

		if (talent != null)
		{
			CLI.Debug("Id: {0}, Name: {1};", talent.persistentId, talent.name);
		}
	}
	
	[Config("set_nickname")]
	public void SetNickname(string[] args)
	{
		if (args.Length == 0)
		{
			CLI.Debug("SetNickname can't be excuted without arguments");
			return;
		}

		// Only args[0] is sent as the new nickname; extra words are ignored.
		_actionManager.ChangeNicknameRequest(args[0]);
	}


	[Config("get_md")]
	public void GetMD(string[] args)
	{	
		CLI.Debug("Requesting current MD");

		_actionManager.AuthorizationRequest(0, null);
	}

	[Config("editor_exported_test")]
	public void EditorExportedTest(string[] args)
	{
	}


	[Config("give_fame")]
	public void GiveFame(string[] args)
	{
		if (args.Length == 0)
		{
			CLI.Debug("GiveFame can't be excuted without arguments");
			return;
		}

		int numfame;

		if (int.TryParse(args[0], out numfame))
		{						
			CLI.Debug("Adding {0} fame...", args[0]);

			_actionManager.GiveFame(numfame);

			CLI.Debug("Done! You're famous now!");
		}
		else
		{
			CLI.Debug("Wrong param type!");
			return;
		}
	}


	[Config("give")]
	public void Give(string[] args)
	{
		// The eight resource kinds this command knows. Their enum names are the names users type
		// and also the strings passed to GiveResource.
		var resources = new[]
		{
			ModelData.CastleResources.Resource1,
			ModelData.CastleResources.Resource2,
			ModelData.CastleResources.Resource3,
			ModelData.CastleResources.Resource4,
			ModelData.CastleResources.Resource5,
			ModelData.CastleResources.Resource6,
			ModelData.CastleResources.ResourceUpgradePoint,
			ModelData.CastleResources.ResourceMagicEssence,
		};

		if (args.Length < 1)
		{
			CLI.Debug("give [resource_name] [resource_name] <amount> ...");

			// ConvertAll maps each enum value to its name for the usage line.
			var resourceNames = new List<ModelData.CastleResources>(resources).ConvertAll(resource => resource.ToString()).ToArray();
			CLI.Debug("  resource_name: {0}", string.Join(", ", resourceNames));
			return;
		}

		int numAmount;
		// The amount is always the last argument, and every earlier one names a resource. Example:
		// give resource1 resource3 100 gives 100 of Resource1 and of Resource3, while give 100
		// gives 100 of all eight.
		if (!int.TryParse(args[args.Length - 1], out numAmount))
		{
			CLI.Debug("\"{0}\" is not valid integer value", args[args.Length - 1]);
			return;
		}

		List<ModelData.CastleResources> resourcesToGive = new List<ModelData.CastleResources>();
		if (args.Length == 1)
		{
			resourcesToGive.AddRange(resources);
		}
		else
		{
			for (int i = 0; i < args.Length - 1; i++)
			{
				var resource = (ModelData.CastleResources)0;
				bool isFound = false;

				foreach (var modelResource in resources)
				{
					// Names are compared with the enum names ignoring case. An unknown name is
					// reported and skipped, and the rest are still given. Repeats are added again,
					// so give resource1 resource1 10 calls GiveResource twice.
					if (string.Compare(args[i], modelResource.ToString(), true) == 0)
					{
						resource = modelResource;
						isFound = true;
						break;
					}
				}

				if (!isFound)
				{
					CLI.Debug("\"{0}\" is not valid resource name", args[i]);
					continue;
				}

				resourcesToGive.Add(resource);
			}
		}

		foreach (ModelData.CastleResources resource in resourcesToGive)
		{
			_actionManager.GiveResource(resource.ToString(), numAmount);
		}
	}

	[Config("give_experience")]
	public void GiveExperience(string[] args)
	{
		if (args.Length < 2)
		{
			CLI.Debug("GiveExperience can't be excuted without arguments");
			return;
		}

		int numEXP;

		if (int.TryParse(args[1], out numEXP))
		{			
			// The amount is parsed before the hero lookup; the static hero record only supplies
			// the name shown in the log.
			var hero = GetHero(args[0]);

			if (hero != null)
			{				
				var class_hero = StaticDataCache.Get<CastleTypes.Hero>(hero.PersistentId);
				CLI.Debug("Adding {0} experience to hero {1}...", numEXP, class_hero.heroName);
				_actionManager.GiveExperience(hero, numEXP);

				CLI.Debug("Done! You're experienced now!");
			}
		}
		else
		{
			CLI.Debug("Wrong param type!");
			return;
		}
	}

	[Config("give_rating")]
	public void GiveRating(string[] args)
	{
		if (args.Length < 2)
		{
			CLI.Debug("GiveRating can't be excuted without arguments");
			return;
		}

		int numEXP;

		if (int.TryParse(args[1], out numEXP))
		{			
			// Same flow as give_experience, but the amount goes to GiveRating.
			var hero = GetHero(args[0]);

			if (hero != null)
			{				
				var class_hero = StaticDataCache.Get<CastleTypes.Hero>(hero.PersistentId);
				CLI.Debug("Adding {0} experience to hero {1}...", numEXP, class_hero.heroName);
				_actionManager.GiveRating(hero, numEXP);

				CLI.Debug("Done! You're experienced now!");
			}
		}
		else
		{
			CLI.Debug("Wrong param type!");
			return;
		}
	}

	[Config("give_stat_points")]
	public void GiveStatPoints(string[] args)
	{
		if (args.Length < 2)
		{
			CLI.Debug("GiveStatPoints can't be excuted without arguments");
			return;
		}

		int amount;

		if (int.TryParse(args[1], out amount))
		{			
			// Same flow again; the amount goes to GiveStatPoints.
			var hero = GetHero(args[0]);

			if (hero != null)
			{				
				var class_hero = StaticDataCache.Get<CastleTypes.Hero>(hero.PersistentId);
				CLI.Debug("Adding {0} statpoints to hero {1}...", amount, class_hero.heroName);
				_actionManager.GiveStatPoints(hero, amount);

				CLI.Debug("Done!");
			}
		}
		else
		{
			CLI.Debug("Wrong param type!");
			return;
		}
	}

	/// <summary>
	/// Reset stat points for a hero.
	/// </summary>
	/// <param name="args"></param>
	[Config("reset_stat_points")]
	public void ResetStatPoints(string[] args)
	{
		if (args.Length < 1)
		{
			CLI.Debug("ResetStatPoints can't be excuted without arguments");
			return;
		}

		// Only the hero argument is needed; an unknown hero is reported by GetHero, and nothing is
		// reset.
		var hero = GetHero(args[0]);

		if (hero != null)
		{				
			var class_hero = StaticDataCache.Get<CastleTypes.Hero>(hero.PersistentId);
			CLI.Debug("Reseting statpoints to hero {0}...", class_hero.heroName);
			_actionManager.ResetStatPoints(hero);

			CLI.Debug("Done!");
		}
	}

	[Config("show_error")]
	public void ShowError(string[] args)
	{
		if (args.Length < 2)
		{
			CLI.Debug("ShowError can't be excuted without arguments");
			return;
		}

		int code;

		// The code must be an int; args[1] is passed through as the parameter string, and further
		// words are ignored.
		if(int.TryParse(args[0], out code))
		{
			CLI.Debug("Calling error with code: {0} and params: '{1}'...", code, args[1]);

			_actionManager.ShowError(code, args[1]);

			CLI.Debug("Done!");
		}
		else
		{
			CLI.Debug("Wrong param type!");
		}
	}

	/// <summary>
	/// Only numeric input can match: the model's ConstructionsKeeper is scanned for a construction
	/// whose Id equals the parsed long. Any miss, numeric or not, prints the not-found line and up
	/// to 31 existing ids, then a notice if the cap is hit, and returns null. The suggestions are
	/// ids of the player's own constructions, not name matches.
	/// </summary>
	private ModelData.Construction GetConstructionByString(string arg)
	{		
		var keeper = _actionManager.ModelData.GetObjectByName("ConstructionsKeeper") as
			ModelData.BasicTypes.Keeper<ModelData.Construction>;

		long numConstructionId;

		if (long.TryParse(arg, out numConstructionId))
		{
			foreach (ModelData.Construction construction in keeper)
			{
				if (construction.Id == numConstructionId)
				{
					return construction;
				}
			}
		}

		CLI.Debug("Construction {0} not found!", arg);

		int counter = 0;					
		CLI.Debug("Possible variants:");
		foreach (ModelData.Construction construction in keeper)
		{
			CLI.Debug("{0}", construction.Id);
			++counter;

			if (counter > 30)
			{
				CLI.Debug("... and more ...");
				break;
			}
		}
		
		return null;
	}

	[Config("expansion")]
	public void Expansion(string[] args)
	{		
		CLI.Debug("Sending expansion request...");

		CLI.Debug(_actionManager.Expansion().ToString());
	}

	[Config("building_upgrade")]
	public void UpgradeBuilding(string[] args)
	{
		CLI.Debug("Sending building_upgrade request...");

		// Takes the same numeric construction id as increase_building_lvl; on a miss
		// GetConstructionByString has already listed ids, and Fail is printed as well.
		ModelData.Construction construction = GetConstructionByString(args[0]);
		if (construction != null)
		{
			_actionManager.UpgradeBuilding(construction);
		}
		else
		{
			CLI.Debug("Fail");
		}
	}

	[Config("move_to_pocket")]
	public void MoveToPocket(string[] args)
	{
		CLI.Debug("Sending move_to_pocket request...");

		// Same lookup as building_upgrade; only the ActionManager call differs.
		ModelData.Construction construction = GetConstructionByString(args[0]);
		if (construction != null)
		{
			_actionManager.MoveToPocket(construction);
		}
		else
		{
			CLI.Debug("Fail");
		}
	}

	[Config("show_quests")]
	public void ShowQuests(string[] args)
	{
		CLI.Debug("Printing quest info:");
		foreach (var q in _actionManager.ModelData.ActiveQuests)
		{		
			// Each model quest's persistentId is resolved to its static quest through
			// LogicUtilsProcessor; a missing static record is printed rather than skipped, so
			// dangling references show up.
			var sq = ModelData.Logic.Utils.LogicUtilsProcessor.GetStaticQuest(q.persistentId);
			if(sq != null)
			{
				CLI.Debug("ActiveQuests: {0}", sq.persistentId);
			}
			else
			{
				CLI.Debug("Achtung! No static quest found for {0} in ActiveQuests", q.persistentId);
			}			
		}

		// Completed quests are listed after the active ones, using the same lookup.
		foreach(var q in _actionManager.ModelData.CompletedQuests)
		{
			var sq = ModelData.Logic.Utils.LogicUtilsProcessor.GetStaticQuest(q.persistentId);
			if(sq != null)
			{
				CLI.Debug("CompletedQuests: {0}", sq.persistentId);
			}
			else
			{
				CLI.Debug("Achtung! No static quest found for {0} in CompletedQuests", q.persistentId);
			}
		}
	}

	[Config("add_dodges")]
	public void AddDodges(string[] args)
	{
		if (args.Length < 1)
		{
			CLI.Debug("add_dodges can't be excuted without value");
			return;
		}

		int val;

		// The dodge count must parse as an int; anything else prints Wrong param type.
		if (int.TryParse(args[0], out val))
		{
			CLI.Debug("Add dodges: {0}...", val);
			_actionManager.AddDodges(val);
			CLI.Debug("Done!");
		}
		else
		{
			CLI.Debug("Wrong param type!");
			return;
		}
	}

	[Config("unretire")]
	public void Unretire(string[] args)
	{
		CLI.Debug("Unretire...");
		_actionManager.Unretire();
		CLI.Debug("Done!");
	}


	[Config("set_wins")]
	public void SetWins(string[] args)
	{
		if (args.Length < 1)
		{
			CLI.Debug("set_wins can't be excuted without value");
			return;
		}

		float val;

		// Parsed as a float in the current culture, so fractional values are accepted.
		if (float.TryParse(args[0], out val))
		{
			CLI.Debug("Set wins: {0}...", val);
			_actionManager.SetWins(val);
			CLI.Debug("Done!");
		}
		else
		{
			CLI.Debug("Wrong param type!");
			return;
		}
	}

	[Config("buy_skin")]
	public void BuySkin(string[] args)
	{
		if (args.Length < 1)
		{
			CLI.Debug("buy_skin can't be excuted without value");
			return;
		}

		// The argument is hashed with CRC32 exactly as typed, with no lower-casing and no GetSkin
		// lookup, so a different letter case gives a different hash.
		string skin = args[0];
		CLI.Debug("Buy skin: {0}...", skin);
		_actionManager.BuySkin(HashCalculator.CalculateCRC32(skin));
		CLI.Debug("Done!");
	}

	[Config("select_skin")]
	public void SelectSkin(string[] args)
	{
		if (args.Length < 2)
		{
			CLI.Debug("select_skin can't be excuted without hero_id and guard value");
			return;
		}
		// The skin is resolved before the hero, so its not-found output appears first. A skin that
		// cannot be found is sent as id 0 rather than stopping the command. An unknown hero prints
		// Wrong param type after GetHero's own suggestions.
		var skin = GetSkin(args[1]);

		var hero = GetHero(args[0]);
		if (hero != null)
		{				
			CLI.Debug("select_skin. Hero: {0}, skin: {1} ...", args[0], args[1]);
			if (skin == null)
			{
				_actionManager.SelectSkin(hero, 0);
			}
			else
			{
				_actionManager.SelectSkin(hero, skin.Id);
			}
			CLI.Debug("Done!");
		}
		else
		{
			CLI.Debug("Wrong param type!");
		}
	}


	[Config("clear_fwod")]
	public void ClearFWOD(string[] args)
	{
		CLI.Debug("Clear First Win of Day...");
		_actionManager.ClearFWOD();
		CLI.Debug("Done!");
	}

	[Config("create_guild")]
	public void CreateGuild(string[] args)
	{
		// Exactly two words are needed, full name then short name; the third parameter is passed
		// as null. rename_guild follows the same rule.
		if (args.Length != 2)
		{
			CLI.Debug("Create guild can't be excuted without full and short name");
			return;
		}
		CLI.Debug("Create Guild {0} {1}", args[0], args[1]);
		_actionManager.CreateGuild(args[0], args[1], null);
		CLI.Debug("Done!");
	}

	[Config("rename_guild")]
	public void RenameGuild(string[] args)
	{
		if (args.Length != 2)
		{
			CLI.Debug("Rename guild can't be excuted without full and short name");
			return;
		}
		CLI.Debug("Rename Guild {0} {1}", args[0], args[1]);
		_actionManager.RenameGuild(args[0], args[1], null);
		CLI.Debug("Done!");
	}

	[Config("leave_guild")]
	public void LeaveGuild(string[] args)
	{
		CLI.Debug("Leave Guild...");
		_actionManager.LeaveGuild();
		CLI.Debug("Done!");
	}

	[Config("destroy_guild")]
	public void DestroyGuild(string[] args)
	{
		CLI.Debug("Destroy Guild...");
		_actionManager.DestroyGuild();
		CLI.Debug("Done!");
	}
	
	[Config("invite_guild")]
	public void InviteGuild(string[] args)
	{
		CLI.Debug("Invite Guild...");
		if (args.Length != 1)
		{
			CLI.Debug("Invite guild can't be excuted without nick or auid");
			return;
		}
		long numInvitedId;
		// An argument that parses as a long is taken as an auid and anything else as a nickname,
		// so a nickname made only of digits goes down the auid path.
		if( long.TryParse(args[0], out numInvitedId) )
		{
			_actionManager.InviteToGuildByAuid(numInvitedId);
		}
		else
		{
			_actionManager.InviteToGuildByNick(args[0]);
		}
		CLI.Debug("Done!");
	}

	[Config("accept_guild")]
	public void AcceptGuild(string[] args)
	{
		CLI.Debug("Accept Guild...");
		if (args.Length != 1)
		{
			CLI.Debug("Accept guild can't be excuted without guild auid");
			return;
		}
		long numGuildAuid;
		// The guild auid must parse as a long; a non-number repeats the usage line and skips Done,
		// and the second parameter is passed as null.
		if( long.TryParse(args[0], out numGuildAuid) )
		{
			_actionManager.AcceptGuild(numGuildAuid, null);
		}
		else
		{
			CLI.Debug("Accept guild can't be excuted without guild auid");
			return;
		}
		CLI.Debug("Done!");
	}

	[Config("promote_guild")]
	public void PromoteGuild(string[] args)
	{
		CLI.Debug("Promote guild member...");
		if (args.Length != 1)
		{
			CLI.Debug("Promote guild can't be excuted without person auid");
			return;
		}
		long numPersonId;
		// Like demote_guild, change_guild_owner and kick_guild, this needs exactly one numeric
		// auid; a non-number repeats the usage line and skips Done.
		if( long.TryParse(args[0], out numPersonId))
		{
			_actionManager.PromoteToOfficer(numPersonId);
		}
		else
		{
			CLI.Debug("Promote guild can't be excuted without person auid");
			return;
		}
		CLI.Debug("Done!");
	}

	[Config("demote_guild")]
	public void DemoteGuild(string[] args)
	{
		CLI.Debug("Demote guild member...");
		if (args.Length != 1)
		{
			CLI.Debug("Demote guild can't be excuted without person auid");
			return;
		}
		long numPersonId;
		if( long.TryParse(args[0], out numPersonId))
		{
			_actionManager.DemoteToMember(numPersonId);
		}
		else
		{
			CLI.Debug("Demote guild can't be excuted without person auid");
			return;
		}
		CLI.Debug("Done!");
	}

	[Config("change_guild_owner")]
	public void ChangeGuildOwner(string[] args)
	{
		CLI.Debug("Change guild owner...");
		if (args.Length != 1)
		{
			CLI.Debug("Change guild owner can't be excuted without new owner auid");
			return;
		}
		long numPersonId;
		if( long.TryParse(args[0], out numPersonId))
		{
			_actionManager.ChangeGuildOwner(numPersonId);
		}
		else
		{
			CLI.Debug("Change guild owner can't be excuted without new owner auid");
			return;
		}
		CLI.Debug("Done!");
	}

	[Config("kick_guild")]
	public void KickGuild(string[] args)
	{
		CLI.Debug("Kick guild member...");
		if (args.Length != 1)
		{
			CLI.Debug("Kick from guild can't be excuted without person auid");
			return;
		}
		long numPersonId;
		if( long.TryParse(args[0], out numPersonId))
		{
			_actionManager.GuildKick(numPersonId);
		}
		else
		{
			CLI.Debug("Kick from guild can't be excuted without person auid");
			return;
		}
		CLI.Debug("Done!");
	}

	[Config("msg_guild")]
	public void MsgGuild(string[] args)
	{
		CLI.Debug("Message of guild...");
		if (args.Length != 1)
		{
			CLI.Debug("Message of guild can't be excuted without string");
			return;
		}
		// Exactly one argument is required, so the message must arrive as a single entry in args.
		_actionManager.GuildMessage(args[0]);
		CLI.Debug("Done!");
	}
	
	[Config("recalc_guild")]
	public void RecalcGuild(string[] args)
	{
		CLI.Debug("Recalc guild ( next day )");
		_actionManager.GuildRecalc();
		CLI.Debug("Done!");
	}
	
	[Config("invest_resources_in_guild")]
	public void Invest_resources(string[] args)
	{
		CLI.Debug("Invest resources in guild");
		int numResources;
		// Exactly two arguments are required, but only args[1] is read. The amount goes into
		// Resource1 of a new ResourceTable; no other field is set here.
		if (args.Length != 2 || !int.TryParse(args[1], out numResources) )
		{
			CLI.Debug("Invest resources can't be excuted without amount");
			return;
		}
		var guildInvestResource = new ModelData.ResourceTable();
		guildInvestResource.Resource1 = numResources;
		_actionManager.GuildInvestResources(guildInvestResource);
		CLI.Debug("Done!");
	}

	[Config("give_action")]
	public void GiveAction(string[] args)
	{
		// A missing argument is sent as the empty string.
		_actionManager.GiveAction(args.Length > 0 ? args[0] : string.Empty);
	}

	[Config("set_last_payment")]
	public void SetLastPayment(string[] args)
	{
		int sec = 0;
		// Same default as set_lamp_last_drop: 86400 seconds when the argument is missing or not a
		// number.
		if (args.Length == 0 || !int.TryParse(args[0],out sec))
		{
			sec = 86400;
		}
		_actionManager.SetLastPaymentAction(sec );
	}


	[Config("tavern_reroll")]
	public void TavernReroll(string[] args)
	{
		CLI.Debug("Tavern reroll quest");
		// With no arguments the reroll is sent without parameters. Exactly two integers choose the
		// quest level and index. One argument, or more than two, prints the usage line and skips
		// Done.
		if (args.Length < 1)
		{
			_actionManager.TavernReroll();
		}
		else
		if( args.Length == 2)
		{
			int levelOfQuest;
			int indexOfQuest;
			if( true == int.TryParse(args[0], out levelOfQuest) && true == int.TryParse(args[1], out indexOfQuest))
			{
				_actionManager.TavernReroll(levelOfQuest, indexOfQuest);
			}
			else
			{
				CLI.Debug("tavern_reroll levelQuest, indexQuest");
				return;
			}
		}
		else
		{
			CLI.Debug("tavern_reroll levelQuest, indexQuest");
			return;
		}
		CLI.Debug("Done!");
	}


	[Config("dlc_update")]
	public void UpdateDLC(string[] args)
	{
		// Each dlc command forwards args[0] unchanged to the matching ActionManager method.
		CLI.Debug("Update dlc {0}", args[0]);
		_actionManager.UpdateDLC(args[0]);
	}

	[Config("dlc_register")]
	public void RegisterDLC(string[] args)
	{
		CLI.Debug("Register dlc {0}", args[0]);
		_actionManager.RegisterDLC(args[0]);
	}

	[Config("dlc_unregister")]
	public void UnregisterDLC(string[] args)
	{
		CLI.Debug("Unregister dlc {0}", args[0]);
		_actionManager.UnregisterDLC(args[0]);
	}

	[Config("test_ec")]
	public void TestEC(string[] args)
	{
		int ec = 0;
		// The code is required; message and arguments are optional, taken from args[1] and
		// args[2], and default to empty strings.
		if (args.Length == 0 || !int.TryParse(args[0], out ec))
		{
			CLI.Debug("invalid ec");
			return;
		}
		var message = args.Length > 1 ? args[1] : string.Empty;
		var arguments = args.Length > 2 ? args[2] : string.Empty;
		CLI.Debug("Test: ec={0} message={1} args={2}", ec, message, arguments);
		_actionManager.TestEC(ec, message, arguments);
	}

	#region [Billing methods]
	[Config("billing_reserve_amount")]
	public void ReserveAmount(string[] args)
	{
		// Each billing command needs exactly one integer; a different word count or a non-number
		// prints its usage line. The usage text calls the value a sum for reserve, write-off and
		// replenish, and a reserve id for confirm.
		int num = 0;
		if (args.Length == 1 && int.TryParse(args[0], out num))
		{
			_actionManager.ReserveAmount(num);
			CLI.Debug("Reserve amount {0}", num);
		}
		else
		{
			CLI.Debug("usage: billing_reserve_amount sum");
		}
	}

	[Config("billing_confirm_writeoff")]
	public void ConfirmWriteOff(string[] args)
	{
		int num = 0;
		if (args.Length == 1 && int.TryParse(args[0], out num))
		{
			_actionManager.ConfirmWriteOff(num);
			CLI.Debug("ConfirmWriteOff {0}", num);
		}
		else
		{
			CLI.Debug("usage: billing_confirm_writeoff reserveId");
		}
	}

	[Config("billing_writeoff")]
	public void WriteOff(string[] args)
	{
		int num = 0;
		if (args.Length == 1 && int.TryParse(args[0], out num))
		{
			_actionManager.WriteOff(num);
			CLI.Debug("WriteOff {0}", num);
		}
		else
		{
			CLI.Debug("usage: billing_writeoff sum");
		}
	}

	[Config("billing_replenish")]
	public void Replenish(string[] args)
	{
		int num = 0;
		if (args.Length == 1 && int.TryParse(args[0], out num))
		{
			_actionManager.Replenish(num);
			CLI.Debug("Replenish {0}", num);
		}
		else
		{
			CLI.Debug("usage: billing_replenish sum");
		}
	}
	#endregion [Billing methods]

	#region [Complaint methods]
	[Config("complaint_create")]
	public void CreateComplaint(string[] args)
	{
		long targetAuid = 0;
		int category;
		// Exactly four arguments: target auid as a long, category as an int, then the text and log
		// strings. A wrong count or a failed parse prints the usage line.
		if (args.Length == 4 && long.TryParse(args[0], out targetAuid) && int.TryParse(args[1], out category))
		{
			_actionManager.CreateComplaint(targetAuid, category, args[2], args[3]);
			CLI.Debug("Create complaint to auid {0}, category {1}, text {2}, log {3}", targetAuid, category, args[2], args[3]);
		}
		else
		{
			CLI.Debug("usage: complaint_create toauid category text log");
		}
	}

	[Config("complaint_reset")]
	public void ResetComplaint(string[] args)
	{
		_actionManager.ResetComplaints();
		CLI.Debug("Reset complaints");
	}
	#endregion
	
	// Tournament
	[Config("buy_tournament_ticket")]
	public void BuyTournamentTicket(string[] args)
	{
		// Matching is case-sensitive; silver sends 2 and gold sends 1 to BuyTournamentTicket.
		if (args.Length == 1 && (args[0] == "silver" || args[0] == "gold"))
		{
			if (args[0] == "silver")
			{
				_actionManager.BuyTournamentTicket(2);
			}
			else
			{
				_actionManager.BuyTournamentTicket(1);
			}

			CLI.Debug("BuyTournamentTicket {0}", args[0]);
		}
		else
		{
			CLI.Debug("usage: buy_tournament_ticket <silver> or <gold>");
		}
	}

	[Config("update_tournament_info")]
	public void UpdateTournamentInfo(string[] args)
	{
		// Five keywords are sent with a zero parameter. The time keyword instead takes an integer
		// that is sent in its place: update_tournament_info win sends (win, 0), and
		// update_tournament_info time 60 sends (time, 60).
		if (args.Length == 1 && (args[0] == "del" || args[0] == "lost" || args[0] == "win" || args[0] == "defeat" || args[0] == "prise"))
		{
			_actionManager.UpdateTournamentInfo(args[0], 0);
			CLI.Debug("UpdateTournamentInfo {0}", args[0]);
			return;
		}

		// Set time to update info
		int time;
		if (args.Length == 2 && args[0] == "time" && int.TryParse(args[1], out time))
		{
			_actionManager.UpdateTournamentInfo(args[0], time);
			CLI.Debug("UpdateTournamentInfo {0} {1}", args[0], time);
		}
		else
		{
			CLI.Debug("usage: update_tournament_info type [param]");
		}
	}

	[Config("reset_tournament_account")]
	public void ResetTournamentAccount(string[] args)
	{
		_actionManager.ResetTournamentAccount();
		CLI.Debug("ResetTournamentAccount");
	}
}
