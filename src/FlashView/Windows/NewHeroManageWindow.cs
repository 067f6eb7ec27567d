/*
 * Hero management window with a statistics tab and a talents tab, each backed by a panel built
 * from view models in the constructor. A tab click shows one panel, hides the other, checks the
 * matching tab and brings that tab to the top. HeroIdEvents passing through get the active hero
 * filled in when they carry none. Tutorial highlighting and library attachment are forwarded to
 * the talents panel. On close, the talents state is cancelled, highlights are cleared, and
 * ResetNewTalentsEvent may be dispatched.
 */
using FlashView.Controls;
using Flash;
using Flash.Controls;
using FlashView.Utils;
using FlashView.ViewEntities;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Entities.Quests;
using ViewModel.Models;
using ViewModel.Utils;
using FlashView.Controls.NewHeroManageControls;
using FlashView.Events;
using FlashView.Events.UIEvents;
using UI.FlashView.Windows;
using FlashView.Controls.Library;
using System.Collections.Generic;

namespace FlashView.Windows
{
	class NewHeroManageWindow : GameScreenWindow, ILibraryContainer
	{
		public NewHeroManageWindow(
			HeroesViewModel heroesViewModel, LibraryViewModel libraryViewModel, LordViewModel lordViewModel,
			CursorManager cursorManager, EventsViewModel eventsViewModel
			)
		{
			_talentsPanel = new TalentsPanel(heroesViewModel, libraryViewModel, lordViewModel, eventsViewModel, cursorManager);
			_heroStatsPanel = new StatisticPanel(heroesViewModel, lordViewModel, eventsViewModel);
			_heroBlock = new HeroBlock(heroesViewModel, lordViewModel);
			_libraryViewModel = libraryViewModel;
			_heroes = heroesViewModel;

			// Events that reach this window without a hero are given the active hero.
			AddEventListener<HeroIdEvent>(SetHeroIdToEvent);
		}

		[Bind("tab_mc")]
		readonly ToggleTextButton _statisticsTab = new ToggleTextButton();
		[Bind("tab2_mc")]
		readonly ToggleTextButton _talentsTab = new ToggleTextButton();

		[Bind("iconHero")]
		private readonly HeroBlock _heroBlock;
		[Bind("heroStats_pnl")]
		private readonly StatisticPanel _heroStatsPanel;
		[Bind("talents_pnl")]
		public readonly TalentsPanel _talentsPanel;

		private readonly LibraryViewModel _libraryViewModel;
		private readonly HeroesViewModel _heroes;

		private readonly TutorialHighlightHelper _tutorialHighlighter = new TutorialHighlightHelper();

		public float YOffSet { get; set; }

		public override PanelState PanelState
		{
			get { return PanelState.HeroPanelHeroSwitchState; }
		}

		public bool TryCancelActiveState()
		{
			return _talentsPanel.CancelActiveState();
		}

		protected override void Init()
		{
			base.Init();
			// The window starts hidden after binding.
			Visible = false;
			_talentsTab.Text = UILocalization.TextResources.TalentWindowTalentTab;
			_statisticsTab.Text = UILocalization.TextResources.TalentWindowOptionsTab;
			_statisticsTab.Click += (o, s) => SwitchToStatistic();
			_talentsTab.Click += (o, s) => SwitchToTalents();
		}

		private void SetHeroIdToEvent(HeroIdEvent evt)
		{
			if(evt.Hero == null)
				evt.Hero = _heroes.ActiveHero;
		}

		public override void OnClosed()
		{
			_talentsPanel.CancelActiveState();
			_tutorialHighlighter.ClearAll();
			_talentsPanel.ClearTutorialHighlight();
			// New talents are reset only when all of these hold: the talents panel was visible,
			// the library model exists and reports new talents, and the panel was not still
			// opening. The opening flag is cleared afterwards in every case.
			if(_talentsPanel.Visible && _libraryViewModel != null && _libraryViewModel.HasNewTalents() && !_talentsPanel.IsTalentPannelOpening)
			{
				this.DispatchEvent(new ResetNewTalentsEvent());
			}
			_talentsPanel.IsTalentPannelOpening = false;
		}

		public void SwitchToTalents()
		{
			_heroStatsPanel.Visible = false;
			_talentsPanel.Visible = true;
			_statisticsTab.Checked = false;
			_talentsTab.Checked = true;
			// Moving the checked tab to the top child index draws it over the other tab.
			SetChildIndex(_talentsTab, NumChildren - 1);
		}

		public void SwitchToTalents(Hero activeHero)
		{

			// The active hero is set before switching, so the talents panel is shown for that
			// hero.
			_heroes.ActiveHero = activeHero;
			SwitchToTalents();
		}

		public void SwitchToStatistic()
		{
			// Any active talent state is cancelled and the hero skin refreshed before the talents
			// panel is hidden.
			_talentsPanel.CancelActiveState();
			_heroStatsPanel.RefreshHeroSkin();
			_heroStatsPanel.Visible = true;
			_talentsPanel.Visible = false;
			_statisticsTab.Checked = true;
			_talentsTab.Checked = false;
			SetChildIndex(_statisticsTab, NumChildren - 1);
		}

		#region Tutorial

		public TutorialHighlightHelper.HighlightDescriptor Highlight(HighlightItemType itemType)
		{
			var elementToHighlight = _talentsPanel.GetHighlightElement(itemType);

			// Returns null when the talents panel has no element for the type, otherwise the
			// helper's descriptor. OnClosed clears these highlights with ClearAll.
			return elementToHighlight == null ? null : _tutorialHighlighter.HighlightElement(elementToHighlight);
		}

		public void Highlight(List<Talent> itemType)
		{
			_talentsPanel.Highlight(itemType);
		}

		#endregion


		#region ILibraryContainer
		protected override void OnLayout(int width, int height)
		{
			// Centres horizontally; for example, width 1000 and Width 600 give X = 200. Y is
			// offset by YOffSet and clamped at zero.
			X = (width - Width) / 2;
			Y = (height - YOffSet - Height) / 2;
			if(Y < 0)
				Y = 0;
		}

		public void AttachLibraryControl(LibraryControl library)
		{
			_talentsPanel.AttachLibraryControl(library);
		}

		public void DetachLibraryControl()
		{
			_talentsPanel.DetachLibraryControl();
		}

		#endregion
	}
}
