/*
 * A matchmaking hero portrait that can open a party box when another player's portrait is clicked.
 * SetModels has to run before any click, because CanShowPartyBox reads the party and lord it
 * stores.
 */
using Flash;
using Flash.Controls;
using ViewModel.Models;

namespace FlashView.Controls
{
	internal class MatchMakingHeroPortrait : HeroPortrait
	{
		[Bind("partyBox")]
		private readonly PartyBox _partyBox = new PartyBox();

		[Bind("mmShadeSlot")]
		private readonly MovieClip _shade = new MovieClip();
		private PartyViewModel _party;
		private LordViewModel _lord;

		/// <summary>
		/// Set by the owner of the portrait; when true, a click never opens the party box.
		/// </summary>
		public bool IsOurPortrait;

		public bool ShadeVisible
		{
			get { return _shade.Visible; }
			set { _shade.Visible = value; }
		}

		protected override bool GetAllowRightClicks
		{
			get { return false; }
		}

		protected override void Init()
		{
			base.Init();
			BtnHeroPortrait.ClickSound = "Click";
			_partyBox.Visible = false;
			_shade.Visible = false;
			_shade.MouseEnabled = _shade.MouseEnabled = false;
		}

		public void SetModels(PartyViewModel partyViewModel, FriendsViewModel friendsViewModel, LordViewModel lordViewModel, GuildViewModel guildViewModel,
			IgnoredPlayersViewModel ignoredPlayersViewModel, bool isEnemy = false)
		{
			SetModels(friendsViewModel, lordViewModel, ignoredPlayersViewModel);
			_party = partyViewModel;
			_lord = lordViewModel;
			_partyBox.SetModels(friendsViewModel, partyViewModel, lordViewModel, guildViewModel);
			_partyBox.IsEnemy = isEnemy;
		}

		protected override void OnPortraitClick(object sender, MouseEvent mouseEvent)
		{
			base.OnPortraitClick(sender, mouseEvent);
			if (!IsOurPortrait && CanShowPartyBox())
			{
				_partyBox.Show();
			}
		}

		/// <summary>
		/// With no party, or a party without an owner, the box opens for any portrait with no
		/// player attached. Otherwise the lord must own the party, and the portrait must still have
		/// no player.
		/// </summary>
		private bool CanShowPartyBox()
		{
			if (_party.Count == 0 || _party.Owner == null)
			{
				return PartyMember == null || PartyMember.Player == null;
			}
			return _party.Owner.Player.UserId == _lord.UserId && (PartyMember == null || PartyMember.Player == null);
		}
	}
}
