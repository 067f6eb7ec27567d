/*
 * Shows a simple text overtip for a guild while the mouse is over it, flagging when the guild view
 * model reports an experience level above the guild's current level. It is not valid while the
 * guild is processing.
 */
using FlashView.Overtips.Controls;
using UILocalization;
using ViewModel.Entities.Quests;
using ViewModel.Models;
using Building = ViewModel.Entities.Buildings.Building;
using Guild = ViewModel.Entities.Buildings.Guild;

namespace FlashView.Overtips.Infos
{
	internal class GuildOvertipInfo : MouseOverOvertipInfo
	{
		private readonly LordViewModel _lord;
		private readonly GuildViewModel _guildViewModel;

		private readonly SimpleTextOvertip _overtip;
		private readonly Guild _guild;

		public GuildOvertipInfo(LordViewModel lord, GuildViewModel guildViewModel, SimpleTextOvertip overtip, Guild building) : base(overtip, building)
		{
			_lord = lord;
			_guildViewModel = guildViewModel;
			_overtip = overtip;
			_guild = building;
		}

		protected override void UpdateOvertipInternal()
		{
			// The final flag is true only when experience info exists and its level exceeds the
			// guild's level; for example, info level 4 with guild level 3 passes true.
			_overtip.Show(_guild, _lord, TextResources.Guild_SimpleOvertipText, _guildViewModel.GuildExperienceInfo != null && _guildViewModel.GuildExperienceInfo.Level > _guild.Level);
		}

		public override bool IsValid()
		{
			// Processing hides the overtip even while hovered; otherwise the base class's
			// mouse-over check decides.
			return !_guild.IsProcessing && base.IsValid();
		}
	}
}
