/*
 * Shows a guild building's production: BuildingProcessChanged drives the progress bar and
 * time-left text, and BuildingChanged sets the resource icon and bonus text. The premium highlight
 * follows the lord's premium state and is refreshed on each premium change and after each
 * BuildingChanged call.
 */
using System;
using Flash;
using Flash.Controls;
using FlashView.Utils;
using FlashView.ViewEntities;
using ViewModel.Entities.Buildings;
using ViewModel.Models;

namespace FlashView.Controls.Guild
{
	/// <summary>
	/// Блок отображения состояния производства: ресурса гильдий
	/// </summary>
	internal class GuildProductionBlock : Control
	{
		private readonly LordViewModel _lordViewModel;

		/// <summary>Текстовое поле для оставшегося времени добычи</summary>
		[Bind("timeLeft_txt")]
		private readonly TextField _txtTimeLeft = new TextField();
		[Bind("clock_ico")]
		private readonly MovieClip _mcTimeLeft = new MovieClip();

		[Bind("bar")]
		private readonly AnimatedProgressBar _progressBar = new AnimatedProgressBar();

		/// <summary>Текстовый блок с количеством ресурса</summary>
		[Bind("bonus_txt")]
		protected readonly TextField _txtResource = new TextField();

		[Bind("paLight_mc")]
		protected readonly MovieClip _premiumBack = new MovieClip();

		[Bind("reward")]
		protected readonly FlashView.Controls.Bath.ResourceIcon _prodIcon = new Bath.ResourceIcon();

		public GuildProductionBlock(LordViewModel lordViewModel)
		{
			_lordViewModel = lordViewModel;

			// Subscribed in the constructor, so premium changes update the highlight even before
			// any building data arrives.
			_lordViewModel.PremiumInfo.Changed += ShowPremium;
		}

		protected override void Init()
		{
			base.Init();

			// Starts with a zero time in the stopped format until a building state is supplied.
			_txtTimeLeft.Text = TimeFormat.ConvertSecondsToStopedTime(new TimeSpan(0, 0, 0));
			// The highlight ignores the mouse so it does not take input meant for controls under
			// it.
			_premiumBack.MouseChildren = _premiumBack.MouseEnabled = false;
		}

		protected void ShowPremium()
		{
			_premiumBack.Visible = _lordViewModel.PremiumInfo.IsActive;
		}

		/// <summary>
		/// Maps the working state to bar and text; any state not listed leaves both unchanged.
		/// </summary>
		public void BuildingProcessChanged(ViewModel.Entities.Buildings.Guild building)
		{
			switch (building.WorkingState)
			{
				case WorkingState.izJob:
					_progressBar.Value = 0;

					_txtTimeLeft.Text = TimeFormat.ConvertSecondsToStopedTime(new TimeSpan(0, 0, 0));
					break;
				case WorkingState.vJobe:

					_txtTimeLeft.Text = TimeFormat.ConvertSecondsToHoursMinutes(new TimeSpan(0, 0, building.SecondsLeft));
					// Example: ProcessProgress 0.375 gives a bar value of 37, because the cast
					// truncates.
					_progressBar.Value = (int)(building.ProcessProgress * 100);
					break;
				case WorkingState.gotovo:

					_progressBar.Value = 100;
					_txtTimeLeft.Text = TimeFormat.ConvertSecondsToStopedTime(new TimeSpan(0, 0, 0));
					break;
			}
		}

		public void BuildingChanged(ViewModel.Entities.Buildings.Guild building)
		{
			ResourceIconType icon;
			int price;
			// Resolves the icon and price of the production bonus for the lord's fraction, and the
			// price is the number the text shows.
			ResourcePackUtils.GetResourceIconAndPrice(building.ProductionBonus, _lordViewModel.Fraction, out icon, out price);
			_txtResource.SetFormatedText(FormattingUtils.GetResourceBounsText(price, _lordViewModel.PremiumInfo.IsActive));
			_prodIcon.SwitchToResource(icon);
			ShowPremium();
		}

	}
}
