using Flash;
using Flash.Controls;
using FlashView.Controls;
using FlashView.DragNDrop;
using FlashView.Controls.Matchmaking;
using FlashView.Overtips;
using ViewModel.Models;

namespace Castle.Tests
{
	/// <summary>Three tabs of one group, as the containers panel has them.</summary>
	[Root]
	internal class TabsScreen : MovieClip
	{
		[Bind("tab1_sel")] public readonly ContainersTab<int> Tab1 = new ContainersTab<int>();
		[Bind("tab2_sel")] public readonly ContainersTab<int> Tab2 = new ContainersTab<int>();
		[Bind("tab3_sel")] public readonly ContainersTab<int> Tab3 = new ContainersTab<int>();
	}

	/// <summary>A drop target under the dragged icon, and a source to press on.</summary>
	[Root]
	internal class DropScreen : MovieClip
	{
		[Bind("source_mc")] public readonly Control Source = new Control();
		[Bind("target_mc")] public readonly Control Target = new Control();
		[Bind("drag_mc")] public readonly FlashDragObject Drag = new FlashDragObject();
	}

	/// <summary>A level plate (four frames by its class) and a marker of three frames by its field.</summary>
	[Root]
	internal class LevelScreen : MovieClip
	{
		[Bind("level_mc")] public readonly HeroLowLevelControl Level = new HeroLowLevelControl();
		[Bind("marker_mc"), FramesCountConstraint(3)] public MovieClip Marker;
	}

	/// <summary>The castle's overtip layer and the overtip templates, as the game screen binds them.</summary>
	[Root]
	internal class OvertipScreen : MovieClip
	{
		[Bind("overtips_mc")] public readonly MovieClip Layer = new MovieClip();
		[Bind("overtipTemplates_mc")] public readonly OvertipTemplates Templates = new OvertipTemplates();
	}

	/// <summary>The lobby's start game panel, on the view models the screen hands it.</summary>
	[Root]
	internal class StartGameScreen : MovieClip
	{
		public readonly MatchMakingViewModel MatchMaking = new MatchMakingViewModel();
		[Bind("startGame_mc")] public readonly StartGamePanel Panel;

		public StartGameScreen()
		{
			Panel = new StartGamePanel(new PartyViewModel(), new LordViewModel(), new MapsViewModel(), MatchMaking);
		}
	}
}
