/*
 * Lets the player choose one talent to upgrade and fill up to 36 consumable slots whose experience
 * feeds it. Talents arrive by drag and drop or quick-drop from an attached library control, or in
 * bulk through the fill button, which takes library talents that match a rarity fill filter. Two
 * filters are shared: _filter drives the library view, and its Exclude list holds every talent
 * placed in the window (the target and the consumables) so the library hides them; _fillFilter
 * decides which talents count as junk for fill and clean. After each change Refresh asks the
 * upgrade calculator for fresh info and redraws the bar, stars, counter, fill button and price, so
 * SetTalentUpgradeCalculator must run before a target is set. Buying dispatches a
 * TalentUpgradeEvent with the target and all consumables, after a confirmation when rarer talents
 * of another kind would be consumed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Flash;
using Flash.Controls;
using FlashView.Animations;
using FlashView.Controls;
using FlashView.Controls.Library;
using FlashView.Controls.TalentsUpgrade;
using FlashView.DragNDrop;
using FlashView.Events;
using FlashView.Utils;
using FlashView.Windows;
using FlashView.Windows.DialogStates;
using WindowManager = FlashView.WindowManager;
using CydeRa;
using UILocalization;
using Unity.Components;
using SoundsManager = Unity.Components.SoundsManager;
using ViewModel;
using ViewModel.Entities;
using ViewModel.Models;
using ViewModel.Utils;

namespace UI.FlashView.Windows
{
	internal class TalentUpgradeWindow : GameScreenWindow, IForceEventDispathcer, IConsumableTalentsContainer, IUpgradeableReceiver, ILibraryContainer
	{
		/// <summary>
		/// Caps the consumables; IsTalentsContainerFull, the counter text and GetJunkTalents all
		/// read it, and 36 is four times TALENTS_IN_ROW.
		/// </summary>
		private const int MAX_TALENTS_COUNT = 36;
		private const int TALENTS_IN_ROW = 9;

		#region Animated controls

		[Bind("item")]
		private readonly TalentUpgradeControl _upgradeable = new TalentUpgradeControl();

		/// <summary>
		/// Built in the constructor rather than inline because it needs this, which a field
		/// initializer cannot reference.
		/// </summary>
		[Bind("container")]
		private readonly TalentsContainer _talentsContainer;

		[Bind("fill_btn")]
		private readonly TextButton _btnFill = new TextButton();

		[Bind("buy_btn")]
		private readonly BuyButton _btnBuy = new BuyButton();

		[Bind("buyFree_btn")]
		private readonly TextButton _btnBuyFree = new TextButton();

		[Bind("bar")]
		private readonly ExperienceProgressBar _barExperience = new ExperienceProgressBar();

		[Bind("plusStars")]
		private readonly StarCounter _plusStarsCount = new StarCounter();

		[Bind("talentsCount")]
		private readonly TextField _txtTalentsCount = new TextField();

		[Bind("title")]
		private readonly TextField _title = new TextField();

		[Bind("warning")]
		private readonly TextField _txtWarning = new TextField();

		[Bind("status")]
		private readonly TextField _statusBar = new TextField();

		[Bind("library")]
		private readonly MovieClip _libraryContainer = new MovieClip();

		[Bind("item_1")]
		private readonly ToggleTextButton _btnLevel1 = new ToggleTextButton();

		[Bind("item_2")]
		private readonly ToggleTextButton _btnLevel2 = new ToggleTextButton();

		[Bind("item_3")]
		private readonly ToggleTextButton _btnLevel3 = new ToggleTextButton();

		[Bind("item_4")]
		private readonly ToggleTextButton _btnLevel4 = new ToggleTextButton();

		[Bind("item_5")]
		private readonly ToggleTextButton _btnLevel5 = new ToggleTextButton();

		[Bind("item_6")]
		private readonly ToggleTextButton _btnLevel6 = new ToggleTextButton();

		[Bind("yellow_tb")]
		private readonly ToggleButton _btnRarityOrdinary = new ToggleButton();

		[Bind("green_tb")]
		private readonly ToggleButton _btnRarityGood = new ToggleButton();

		[Bind("blue_tb")]
		private readonly ToggleButton _btnRarityExcellent = new ToggleButton();
		#endregion

		/// <summary>
		/// Filter given to the library control; its Exclude list must hold the target and every
		/// consumable, or they would still be listed in the library.
		/// </summary>
		private readonly LibraryFilter _filter;
		/// <summary>
		/// Junk criteria for fill and clean; the three rarity toggles write into it.
		/// </summary>
		private readonly LibraryFilter _fillFilter;
		private readonly LibraryViewModel _libraryViewModel;
		private readonly LordViewModel _lordViewModel;
		private ITalentUpgradeCalculator _talentUpgradeCalculator;
		private LibraryControl _library;
		/// <summary>
		/// Last result from the calculator, stored by Refresh; tooltips, the buy action and
		/// IsMaxTalentLevel read it, and it keeps its old value until Refresh runs with a target.
		/// </summary>
		private TalentUpgradeInfo _upgradeInfo;
		private readonly FilterButtonsGroup _levelFilterButtons;
		private readonly FilterButtonsGroup _rarityGroup;
		/// <summary>
		/// Height reserved outside the window; OnLayout subtracts it before centring vertically.
		/// </summary>
		public float YOffSet { get; set; }
		private bool IsMaxTalentLevel
		{
			// True only when the target is already at max and the consumables add no level: with
			// NewLevelIsMax set, CurrentLevel 6 and NewLevel 6 gives true, while CurrentLevel 5
			// and NewLevel 6 gives false so the last level can still be bought.
			get { return _upgradeInfo.NewLevelIsMax && _upgradeInfo.CurrentLevel == _upgradeInfo.NewLevel; }
		}

		private bool IsTalentsContainerFull
		{
			// Uses >= rather than == so any count at or above the cap counts as full.
			get { return _talentsContainer.Talents.Count >= MAX_TALENTS_COUNT; }
		}

		public TalentUpgradeWindow(LibraryViewModel libraryViewModel, LordViewModel lordViewModel)
		{
			_libraryViewModel = libraryViewModel;
			_lordViewModel = lordViewModel;
			_talentsContainer = new TalentsContainer(this, this, TALENTS_IN_ROW);
			
			// A drop on the window outside both targets just ends the drag.
			AddEventListener<DropEvent>(evt => DnDController.EndDrag());
			_upgradeable.AddEventListener<DropEvent>(OnDropToSetUpgradeable);
			_talentsContainer.AddEventListener<DropEvent>(OnDropToConsumableTalents);
			// Quick-drop from the consumables sends the talent back to the library; quick-drop
			// from the library sends it into the consumables.
			_talentsContainer.AddEventListener<QuickDropLibraryEvent>(evt => evt.DragObject.DropTo(new LibraryDropContext(libraryViewModel, this)));
			_libraryContainer.AddEventListener<QuickDropLibraryEvent>(evt => evt.DragObject.DropTo(new UpgradeTalentDropContext(this)));

			// Both filters start the same, with every level enabled; they differ only in the
			// rarity flags set below.
			LibraryFilter filter = new LibraryFilter
			{
				IsFilteredByHero = false,
				HideClassTalents = true,
			};

			LibraryFilter fillFilter = new LibraryFilter
			{
				IsFilteredByHero = false,
				HideClassTalents = true,
			};
			for (int i = 0; i < filter.Levels.Length; i++)
			{
				filter.Levels[i] = true;
				fillFilter.Levels[i] = true;
			}

			// Fill starts with Ordinary and Good only; Excellent starts off, and Magnificent and
			// Exclusive have no toggle in this window, so fill never picks them.
			fillFilter.RarityOrdinary = fillFilter.RarityGood = true;
			fillFilter.RarityExcellent = fillFilter.RarityMagnificent = fillFilter.RarityExclusive = false;
			_filter = new LibraryFilter(filter);
			_fillFilter = new LibraryFilter(fillFilter);

			// Button order matters: OnLevelButtonsUpdated maps button i to _filter.Levels[i], so
			// item_1 is level index 0.
			var levelFilterButtons = new ToggleTextButton[]
			                         {
				                         _btnLevel1, _btnLevel2, _btnLevel3, _btnLevel4, _btnLevel5, _btnLevel6,
			                         };
			_levelFilterButtons = new FilterButtonsGroup(
				levelFilterButtons,
				TextResources.TalentWindowOverFilterStatus,
				TextResources.TalentWindowOverSingleFilterStatus);

			_levelFilterButtons.ButtonsUpdated += OnLevelButtonsUpdated;
			_levelFilterButtons.StatusMessageChanged += SetStatusMessage;

			var rarityFilterButtons = new ToggleButton[]
			                         {
			                         	_btnRarityOrdinary, _btnRarityGood, _btnRarityExcellent, 
									 };
			// The three rarity buttons map to Ordinary, Good and Excellent in that order in
			// OnRarityUpdated and Init.
			_rarityGroup = new FilterButtonsGroup(rarityFilterButtons, TextResources.TalentWindowOverRarityFilterStatus, TextResources.TalentWindowOverSingleRarityFilterStatus);
			_rarityGroup.StatusMessageChanged += SetStatusMessage;
			_rarityGroup.ButtonsUpdated += OnRarityUpdated;
		}

		protected override void Init()
		{
			base.Init();
			_btnFill.Text = TextResources.TalentUpgradeFillButton;
			_btnFill.TooltipText = TextResources.TalentUpgradeFillTooltip;
			_btnBuy.Text = TextResources.TalentUpgradeBuyButton;
			_btnBuyFree.Text = TextResources.TalentUpgradeBuyButton;
			_txtWarning.Text = TextResources.TalentUpgradeInformation;
			_title.Text = TextResources.TalentUpgradeConsumableTalentsLabel;
			_txtTalentsCount.MultiLine = false;
			_txtTalentsCount.AutoWidth = true;
			_btnLevel1.Text = "I";
			_btnLevel2.Text = "II";
			_btnLevel3.Text = "III";
			_btnLevel4.Text = "IV";
			_btnLevel5.Text = "V";
			_btnLevel6.Text = "VI";
			_btnLevel1.TooltipText = TextResources.LibraryFilterLevel1;
			_btnLevel2.TooltipText = TextResources.LibraryFilterLevel2;
			_btnLevel3.TooltipText = TextResources.LibraryFilterLevel3;
			_btnLevel4.TooltipText = TextResources.LibraryFilterLevel4;
			_btnLevel5.TooltipText = TextResources.LibraryFilterLevel5;
			_btnLevel6.TooltipText = TextResources.LibraryFilterLevel6;
			_btnBuy.SetCash(_lordViewModel.Resources);
			// Keeps the buy button's cash view in step with the lord's resources after Init.
			_lordViewModel.ResourcesUpdated +=
				() => _btnBuy.SetCash(_lordViewModel.Resources);

			_libraryViewModel.ListChanged += OnLibraryChanged;
			_btnFill.Click += OnFillClick;
			_btnFill.MouseOver += OnFillButtonMouseOver;
			_btnFill.MouseOut += OnButtonMouseOut;
			_btnBuy.MouseOver += OnBuyButtonMouseOver;
			_btnBuy.MouseOut += OnButtonMouseOut;
			_btnBuyFree.MouseOver += OnBuyButtonMouseOver;
			_btnBuyFree.MouseOut += OnButtonMouseOut;
			_talentsContainer.SetStatusText += SetStatusMessage;
			_btnBuy.Click += OnBuyClick;
			_btnBuyFree.Click += OnBuyClick;
			_barExperience.MouseOver += OnShowProgressBarTooltip;
			_barExperience.MouseOut += OnHideProgressBarTooltip;
			_upgradeable.MouseOver += OnShowUpgradeableTooltip;
			_upgradeable.MouseOut += OnHideUpgradeableTooltip;
			
			_btnRarityOrdinary.TooltipText = TextResources.LibraryFilterOrdinary;
			_btnRarityGood.TooltipText = TextResources.LibraryFilterGood;
			_btnRarityExcellent.TooltipText = TextResources.LibraryFilterExcellent;
			_btnRarityOrdinary.AllowRightClicks = true;
			_btnRarityGood.AllowRightClicks = true;
			_btnRarityExcellent.AllowRightClicks = true;
			// Sets the toggles from _fillFilter so they open showing Ordinary and Good checked;
			// the array order matches rarityFilterButtons.
			_rarityGroup.UpdateButtons(new[] { _fillFilter.RarityOrdinary, _fillFilter.RarityGood, _fillFilter.RarityExcellent });
		}

		private void OnRarityUpdated()
		{
			if (_fillFilter == null)
			{
				return;
			}
            // Changing rarities changes which library talents are junk, so the fill button state
            // is recomputed.
            _fillFilter.RarityOrdinary = _btnRarityOrdinary.Checked;
            _fillFilter.RarityGood = _btnRarityGood.Checked;
            _fillFilter.RarityExcellent = _btnRarityExcellent.Checked;
			UpdateFillButtonState();
		}

		protected override string GetCloseBtnTooltip()
		{
			return TextResources.TooltipTalentUpgradeWindowBackButton;
		}

		public void SetTalentUpgradeCalculator(ITalentUpgradeCalculator talentUpgradeCalculator)
		{
			_talentUpgradeCalculator = talentUpgradeCalculator;
		}

		public void SetTalentToUpgrade(Talent talent)
		{
			// Releases the previous target first, which also returns it to the library view.
			if (_upgradeable.Talent != null)
			{
				UnsubscribeFromTalent();
			}
			if (CLI.Assert(talent != null, "Can't set empty talent for upgrade"))
			{
				return;
			}
			_upgradeable.Talent = talent;
			_upgradeable.Talent.Changed += OnTalentChanged;
			// Hides the new target from the library; the check avoids a duplicate entry when it is
			// already excluded as a consumable.
			if (!_filter.Exclude.Contains(talent))
			{
				_filter.Exclude.Add(talent);
				ApplyFilter();
			}
			// A talent cannot be consumed into itself, so it leaves the consumables; it stays in
			// Exclude because it is now the target.
			if (_talentsContainer.Talents.Contains(talent))
			{
				_talentsContainer.Talents.Remove(talent);
			}
			_talentsContainer.TalentToUpgrade = talent;
			_talentsContainer.UpdateLevelAddingTalents();
			
			Refresh();
			// Runs after Refresh so the swap dialog is offered once the window already shows the
			// new target.
			RecommendedTalentIfNeeded();
		}

		public void AddTalentToConsumables(Talent talent)
		{
			// A drop into a full container is silently ignored.
			if (IsTalentsContainerFull)
			{
				return;
			}
			_talentsContainer.Talents.Add(talent);
			_filter.Exclude.Add(talent);
			ApplyFilter();
			// A talent of the same kind with more experience than the target triggers the offer to
			// make it the target instead.
			if (IsBestTalentForUpgrade(talent))
			{
				AskToSwapUpgradeable(talent);
			}
			Refresh();
		}
		

		public void RemoveTalentFromConsumables(Talent talent)
		{
			_talentsContainer.Talents.Remove(talent);
			_filter.Exclude.Remove(talent);
			ApplyFilter();
			Refresh();
		}

		public void ForceDispatchEvent<T>(T evt) where T : Event
		{
			DispatchEvent(evt);
		}

		public void AttachLibraryControl(LibraryControl library)
		{
			_library = library;
			_libraryContainer.AddChild(library);
			// Puts the library on top of the container's other children.
			_libraryContainer.SetChildIndex(_library, _libraryContainer.NumChildren - 1);
			library.X = 0;
			library.Y = 0;
			library.HeroFilterEnabled = false;
			library.IsCounterVisible = true;
			// Sharing _filter is what makes Exclude hide placed talents in the library.
			library.Filter = _filter;
			library.UpdateLibraryHeight(true);
			library.SkipNextAnimation();
			// Syncs the level toggles to the filter now in use.
			_levelFilterButtons.UpdateButtons(_filter.Levels);
			library.StatusMessageChanged += SetStatusMessage;
			library.FilterReseted += OnFilterReseted;
		}

		public void DetachLibraryControl()
		{
			if (_library == null)
			{
				return;
			}
			_libraryContainer.RemoveChild(_library);
			_library.StatusMessageChanged -= SetStatusMessage;
			_library.FilterReseted -= OnFilterReseted;
			_library = null;
		}

		private void OnFillClick(object sender, Flash.MouseEvent e)
		{
			// Uses the same test as UpdateFillButtonState, so a click does what the label says:
			// Clean when full or no junk is left, Fill otherwise.
			if (IsTalentsContainerFull || !HasJunkTalents())
			{
				CleanTalents();
			}
			else
			{
				FillTalents();
			}
		}

		private void OnBuyClick(object sender, Flash.MouseEvent e)
		{
			// Buying with no consumables only shows an info dialog.
			if (_talentsContainer.Talents.Count == 0)
			{
				ShowDialog(new OkDialogState(TextResources.TalentUpgradeNoConsumableTalents));
				return;
			}
			Action action = () =>
			{
				// No level gained plays the single upgrade clip; a level gain plays the three
				// level-up clips together.
				if (_upgradeInfo.CurrentLevel == _upgradeInfo.NewLevel)
				{
					CyclicAnimation.AnimateOneCycle(this._upgradeable, "upgrade_mc");
				}
				else
				{
					CyclicAnimation.AnimateOneCycle(this._upgradeable, "levelUpGlow_mc");
					CyclicAnimation.AnimateOneCycle(this._upgradeable, "levelUpRoundDown_mc");
					CyclicAnimation.AnimateOneCycle(this._upgradeable, "levelUpRoundUp_mc");
				}
				if (this._upgradeable.Talent != null)
				{
					// The event carries the live consumables list; the upgrade itself happens in
					// whoever handles it.
					this.DispatchEvent(new TalentUpgradeEvent(this._upgradeable.Talent, this._talentsContainer.Talents));
					SoundsManager.Sound.PlayUI("ConstructionLevelUp");
				}

			};
			// Only Magnificent or Exclusive consumables of a different kind than the target need
			// confirmation; same-kind ones pass silently.
			bool isExistExselentTalent = _talentsContainer.Talents.Any(talent => talent.StaticDataId != _upgradeable.Talent.StaticDataId && (talent.Rarity == TalentRarity.Magnificent || talent.Rarity == TalentRarity.Exclusive));
			if (isExistExselentTalent)
			{
				DispatchEvent(new ShowDialogEvent(new YesNoDialogState(TextResources.TalentUpgradeWindowExselentTalentWillBeDeleted, action), WindowManager.WindowPriority.Important));
				return;
			}
			action();
		}

		private void OnBuyButtonMouseOver(object sender, Flash.MouseEvent e)
		{
			if (IsMaxTalentLevel)
			{
				SetStatusMessage(TextResources.TalentUpgradeTalentIsMax);
			}
		}

		private void OnButtonMouseOut(object sender, Flash.MouseEvent e)
		{
			SetStatusMessage(string.Empty);
		}
		
		private void OnDropToSetUpgradeable(DropEvent obj)
		{
			// Drop events can arrive without an active drag; those are ignored.
			if (!DnDController.IsDragging)
			{
				return;
			}
			// The dragged object decides what the drop means; this context makes it the upgrade
			// target.
			DnDController.DragObject.DropTo(new UpgradeableDropContext(this));
			DnDController.EndDrag();
		}

		private void OnDropToConsumableTalents(DropEvent obj)
		{
			if (!DnDController.IsDragging)
			{
				return;
			}
			// This context adds the dragged talent to the consumables.
			DnDController.DragObject.DropTo(new UpgradeTalentDropContext(this));
			DnDController.EndDrag();
		}

		private void OnLibraryChanged(object sender, NotifiesListChangedArgs<Talent> e)
		{
			// A talent deleted from the library also leaves the consumables.
			if (e.ListChangedType == NotifiesListChangedType.ItemDeleted)
			{
				_talentsContainer.Talents.Remove(e.Item);
			}
			if (e.ListChangedType == NotifiesListChangedType.Reset)
			{
				// A full library reset clears the junk and rarer consumables through CleanTalents.
				CleanTalents();
			}
			Refresh();
		}

		private void OnFillButtonMouseOver(object sender, Flash.MouseEvent e)
		{
			ChangeStatusMessage();
		}

		private void ChangeStatusMessage()
		{
			// A disabled button means nothing to fill or clean; otherwise the message follows the
			// same fill/clean test as OnFillClick.
			if (_btnFill.Enabled)
			{
				SetStatusMessage(IsTalentsContainerFull || !HasJunkTalents()
			                 	? TextResources.TalentUpgradeCleanTooltip
			                 	: TextResources.TalentUpgradeFillTooltip);
			}
			else
			{
				SetStatusMessage(TextResources.TalentUpgradeNoJunkTalentsInLibrary);
			}
		}

		private void OnShowProgressBarTooltip(object sender, Flash.MouseEvent e)
		{
			if (_upgradeable.Talent == null)
			{
				return;
			}
			// At max level the tooltip only names the level; otherwise it shows level, current,
			// added and level-cap experience followed by the talent tooltip, previewed at NewLevel
			// + 1.
			if (_upgradeInfo.NewLevelIsMax)
			{
				ShowTooltip(_barExperience, string.Format(TextResources.TalentMaxUpgradeProgressBarTooltip, _upgradeInfo.NewLevel));
			}
			else
			{
				ShowTooltip(_barExperience, 
					_upgradeable.Talent, 
					string.Format(TextResources.TalentUpgradeProgressBarTooltip,
					              new object[]
					              {
					              	_upgradeInfo.NewLevel, _upgradeInfo.CurrentExperience,
					              	_upgradeInfo.AdditionExperience, _upgradeInfo.MaxCurrentLevelExperience
					              }) + _upgradeable.Talent.Tooltip, _upgradeInfo.NewLevel + 1);
			}
		}

		private void OnHideProgressBarTooltip(object sender, Flash.MouseEvent e)
		{
			DispatchEvent(new VisibilityTooltipEvent(false, _barExperience));
		}

		private void OnShowUpgradeableTooltip(object sender, Flash.MouseEvent e)
		{
			if (_upgradeable.Talent == null)
			{
				return;
			}
			ShowTooltip(_upgradeable, _upgradeable.Talent, _upgradeable.Talent.Tooltip, _upgradeInfo.NewLevel);
		}

		private void OnHideUpgradeableTooltip(object sender, Flash.MouseEvent e)
		{
			DispatchEvent(new VisibilityTooltipEvent(false, _upgradeable));
		}

		private void OnTalentChanged(Talent talent)
		{
			Refresh();
		}

		protected override void OnLayout(int width, int height)
		{
			// Centres the window in the space left after YOffSet. Example: height 800, YOffSet
			// 100, Height 500 gives Y = 100; Height 800 gives -50, which is clamped to 0 so the
			// top stays visible.
			X = (width - Width) / 2;
			Y = (height - YOffSet - Height) / 2;
			if (Y < 0)
			{
				Y = 0;
			}
		}

		public override void OnClosed()
		{
			base.OnClosed();
			// Releasing the target on close removes it from Exclude and detaches the change
			// handler.
			if (_upgradeable.Talent != null)
			{
				UnsubscribeFromTalent();
			}
		}

		private void OnLevelButtonsUpdated()
		{
			// Copies each toggle's state into the level slot with the same index, then re-filters
			// the library.
			for (int i = 0; i < _levelFilterButtons.Buttons.Length; i++)
			{
				_filter.Levels[i] = _levelFilterButtons.Buttons[i].Checked;
			}
			ApplyFilter();
		}
		
		private void OnFilterReseted()
		{
			// The library reset the shared filter, so the toggles are synced back from it.
			_levelFilterButtons.UpdateButtons(_filter.Levels);
		}

		private void SetStatusMessage(string message)
		{
			_statusBar.SetFormatedText(message);
		}

		private void FillTalents()
		{
			// Null means no free slot, and the method returns with nothing changed.
			var junkTalents = GetJunkTalents();
			Talent talentToSwap = null;
			if (junkTalents == null)
			{
				return;
			}
			foreach (var junkTalent in junkTalents)
			{
				_talentsContainer.Talents.Add(junkTalent);
				_filter.Exclude.Add(junkTalent);
				// Tracks one swap candidate among the added talents, keeping the higher
				// experience; on a tie the later talent wins. Example: with a target at 100,
				// same-kind talents at 300 and 200 leave the 300 one as the offer.
				if 	(IsBestTalentForUpgrade(junkTalent))
				{
					if (talentToSwap != null)
					{
                        talentToSwap = talentToSwap.Expirience > junkTalent.Expirience ? talentToSwap : junkTalent;
					}
					else
					{
						talentToSwap = junkTalent;
					}
				}
			}
			// Filter and redraw run once after the loop instead of once per talent.
			ApplyFilter();
			Refresh();
			if (talentToSwap != null)
			{
				AskToSwapUpgradeable(talentToSwap);
			}
		}

		private void CleanTalents()
		{
			// Removes every consumable matching the fill filter plus all Magnificent and Exclusive
			// ones; others, such as Excellent talents while that toggle is off, stay.
			_talentsContainer.Talents.RemoveAll(t => _fillFilter.IsValid(t) || t.Rarity == TalentRarity.Magnificent || t.Rarity == TalentRarity.Exclusive );
			// The same test on Exclude can also drop the target from the list, so it is added back
			// below to keep it hidden in the library.
			_filter.Exclude.RemoveAll(t => _fillFilter.IsValid(t) || t.Rarity == TalentRarity.Magnificent || t.Rarity == TalentRarity.Exclusive);
			if (_upgradeable.Talent != null && !_filter.Exclude.Contains(_upgradeable.Talent))
			{
				_filter.Exclude.Add(_upgradeable.Talent);
			}
			ApplyFilter();
			Refresh();
		}

		private void Refresh()
		{
			// Without a target nothing is computed, and the counter and bar keep their last
			// values.
			if (_upgradeable.Talent == null)
			{
				return;
			}
			// Example: 12 consumables show "12/36".
			_txtTalentsCount.Text = string.Format("{0}/{1}", _talentsContainer.Talents.Count, MAX_TALENTS_COUNT);
			
			UpdateFillButtonState();
			_upgradeInfo = _talentUpgradeCalculator.GetTalentUpgradeInfo(_upgradeable.Talent, _talentsContainer.Talents);
			_barExperience.SetValues(_upgradeInfo.MinCurrentLevelExperience, _upgradeInfo.MaxCurrentLevelExperience, _upgradeInfo.CurrentExperience, _upgradeInfo.AdditionExperience);
			// Shows how many levels the consumables would add.
			_plusStarsCount.Count = _upgradeInfo.NewLevel - _upgradeInfo.CurrentLevel;
			_upgradeable.StarsCount = _upgradeInfo.NewLevel;
			SetPrice(_upgradeInfo.UpgradePrice);
		}

		private void ApplyFilter()
		{
			if (_library != null)
			{
				_library.ApplyFilter();
			}
		}

		private void SetPrice(ResourcePack upgradePrice)
		{
			// Exactly one of the two buttons is visible: the priced one when there is a cost and
			// the target is not at max, the free one otherwise, disabled at max.
			_btnBuy.Visible = !upgradePrice.IsEmpty && !IsMaxTalentLevel;
			if (_btnBuy.Visible)
			{
				_btnBuy.SetPrice(upgradePrice);
			}
			_btnBuyFree.Visible = upgradePrice.IsEmpty || IsMaxTalentLevel;
			_btnBuyFree.Enabled = !IsMaxTalentLevel;

		}

		private IEnumerable<Talent> GetJunkTalents()
		{
			// Takes only as many talents as there are free slots; example: 30 consumables leave 6.
			int count = MAX_TALENTS_COUNT - _talentsContainer.Talents.Count;
			if (count <= 0)
			{
				return null;
			}
			// Junk is every library talent not already placed that matches the fill filter, sorted
			// with the container's own order before truncation.
			var result = _libraryViewModel.Except(_filter.Exclude).Where(t => _fillFilter.IsValid(t)).ToList();
			result.Sort(TalentsContainer.CompareTalents);
			return result.Take(count);
		}

		private void UpdateFillButtonState()
		{
			bool hasJunkTalents = HasJunkTalents();
			ChangeStatusMessage();
			// Disabled only when there are no consumables and no junk left in the library.
			if (_talentsContainer.Talents.Count == 0 && !hasJunkTalents)
			{
				_btnFill.Enabled = false;
				_btnFill.Text = TextResources.TalentUpgradeFillButton;
				_btnFill.TooltipText = TextResources.TalentUpgradeNoJunkTalentsInLibrary;
				return;
			}
			if (IsTalentsContainerFull || !hasJunkTalents)
			{
				// In clean mode the button is enabled only if CleanTalents would remove something,
				// using the same test.
				_btnFill.Enabled = _talentsContainer.Talents.Any(t => _fillFilter.IsValid(t) || t.Rarity == TalentRarity.Magnificent || t.Rarity == TalentRarity.Exclusive);
				_btnFill.Text = TextResources.TalentUpgradeCleanButton;
				_btnFill.TooltipText = TextResources.TalentUpgradeCleanTooltip;
			}
			else
			{
				_btnFill.Enabled = true;
				_btnFill.Text = TextResources.TalentUpgradeFillButton;
				_btnFill.TooltipText = TextResources.TalentUpgradeFillTooltip;
			}
		}

		private bool HasJunkTalents()
		{
			// Excluding placed talents first means already-added talents never count as junk.
			return _libraryViewModel.Except(_filter.Exclude).FirstOrDefault(t => _fillFilter.IsValid(t)) != null;
		}
		private void ShowTooltip(InteractiveObject target, Talent talent, string tooltipText, int level)
		{

			if (talent == null)
			{
				return;
			}
			// The calculator is required here; without it the tooltip is skipped.
			if (_talentUpgradeCalculator == null)
			{
				CLI.Assert("ITalentUpgradeCalculator is empty");
				return;
			}
			// Fills the shared tooltip with the talent at the given level, then shows it below the
			// target.
			DispatchEvent(new DynamicTooltipFillEvent(talent, level, tooltipText, true));
			DispatchEvent(new VisibilityTooltipEvent(true, target, TooltipPosition.DownCenterTooltip));
		}

		private void ShowTooltip(InteractiveObject target, string tooltipText)
		{
			DispatchEvent(new SystemTooltipFillEvent(tooltipText));
			DispatchEvent(new VisibilityTooltipEvent(true, target, TooltipPosition.DownCenterTooltip));
		}

		private void UnsubscribeFromTalent()
		{
			// Callers must ensure a target is set; SetTalentToUpgrade and OnClosed check first.
			_upgradeable.Talent.Changed -= OnTalentChanged;
			// Removing it from Exclude makes the library list it again.
			_filter.Exclude.Remove(_upgradeable.Talent);
			ApplyFilter();
			_upgradeable.Talent = null;
		}

		private Talent FindBestTalentToUpgrade()
		{
			if (_upgradeable.Talent == null)
			{
				return null;
			}
			Talent bestTalent = null;
			// Starting at 0, a talent must beat both the target and every earlier match; on a tie
			// the first found wins.
			int maxExperiense = 0;
			foreach (var talent in _talentsContainer.Talents)
			{
				if (talent.StaticDataId == _upgradeable.Talent.StaticDataId 
				               && talent.Expirience > _upgradeable.Talent.Expirience
				               && talent.Expirience > maxExperiense)
				{
					maxExperiense = talent.Expirience;
					bestTalent = talent;
				}
			}
			return bestTalent;
		}

		private bool IsBestTalentForUpgrade(Talent talent)
		{
			if (_upgradeable.Talent == null || talent == null)
			{
				return false;
			}
			// Same kind and strictly more experience; equal experience is not better.
			return talent.StaticDataId == _upgradeable.Talent.StaticDataId
			               && talent.Expirience > _upgradeable.Talent.Expirience;
		}

		private void SwapUpgradeable(Talent talentToSwap)
		{
			Talent prevUpgradeable = _upgradeable.Talent;
			// Each caller of AskToSwapUpgradeable passes a talent taken from the consumables, so
			// SetTalentToUpgrade frees a slot for the previous target unless the container changed
			// while the dialog was open.
			SetTalentToUpgrade(talentToSwap);
			// The previous target goes back to the consumables only if it still exists in the
			// library.
			if (_libraryViewModel.Contains(prevUpgradeable))
			{
				AddTalentToConsumables(prevUpgradeable);
			}
		}

		private void RecommendedTalentIfNeeded()
		{
			Talent bestTalent = FindBestTalentToUpgrade();
			if (bestTalent != null)
			{
				AskToSwapUpgradeable(bestTalent);
			}
		}

		private void AskToSwapUpgradeable(Talent talent)
		{
			// The swap runs only on a yes answer; this prompt uses General priority, while the buy
			// confirmation uses Important.
			DispatchEvent(new ShowDialogEvent(new YesNoDialogState(
				TextResources.RecommendedTalentExist,
				(bool res) =>
				{
					if (res)
					{
						SwapUpgradeable(talent);
					}
				}),
				WindowManager.WindowPriority.General));
		}
	}
}
