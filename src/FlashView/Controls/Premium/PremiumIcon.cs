/*
 * Premium-status icons whose tooltip text is built from an expiry time. PremiumIconAvatar shows
 * frame 1 for Titans and frame 2 for any other faction. PremiumIconResource adds a remaining-time
 * label, and either of its two buttons opens MarketingEventWindow prepared with the stored event.
 */
using System;
using Flash;
using Flash.Controls;
using UILocalization;
using ViewModel.Entities;
using ViewModel.Entities.MarketingEvents;
using ViewModel.Models;
using FlashView.Events;
using FlashView.Utils;
using FlashView.Windows;

namespace FlashView.Controls.Premium
{
	[FramesCountConstraint(2)]
	internal class PremiumIconAvatar : SystemTooltipControl
	{
		public PremiumIconAvatar()
		{
			TooltipPosition = TooltipPosition.DownCenterTooltip;
		}

		public void SwitchToFaction(FractionType fraction)
		{
			// The attribute's count of 2 matches the two frames chosen here.
			GotoAndStop(fraction == FractionType.Titans ? 1 : 2);
		}

		public void SetTiming(DateTime activeUntill)
		{
			TooltipText = string.Format(TextResources.PremiumStatusLordTooltip, TimeFormat.ToWords(activeUntill), TimeFormat.ToHourMinute(activeUntill));
		}
	}

	internal class PremiumIconResource : PremiumIconAvatar
	{
		private readonly PremiumAccEvent _premiumEvent;

		[Bind("value_txt")]
		private readonly TextField _txtValue = new TextField();

		[Bind("adornShield_btn")]
		private readonly Button _btnAdorn = new Button();

		[Bind("doctShield_btn")]
		private readonly Button _btnDoct = new Button();

		/// <summary>
		/// The event is kept so the button handlers can pass it to MarketingEventWindow.Prepare.
		/// </summary>
		public PremiumIconResource(PremiumAccEvent premiumEvent)
		{
			_premiumEvent = premiumEvent;
		}

		protected override void Init()
		{
			base.Init();

			_btnDoct.Click += (s, a) => this.DispatchEvent(new WindowEvent<MarketingEventWindow>(WindowActionType.Open, (w) => w.Prepare(_premiumEvent)));
			_btnAdorn.Click += (s, a) => this.DispatchEvent(new WindowEvent<MarketingEventWindow>(WindowActionType.Open, (w) => w.Prepare(_premiumEvent)));
		}

		/// <summary>
		/// Overloads the inherited SetTiming(DateTime): the label takes its duration from
		/// premiumLeft, and the tooltip uses activeUntill.
		/// </summary>
		public void SetTiming(long premiumLeft, DateTime activeUntill)
		{
			_txtValue.Text = TimeFormat.ToLongDuration(premiumLeft);
			TooltipText = string.Format(TextResources.PremiumStatusResourceTooltip, TimeFormat.ToWords(activeUntill), TimeFormat.ToHourMinute(activeUntill));
		}
	}
}
