/*
 * Base list entry for a player in the friends panel. It binds named child clips (name text, level
 * badge, avatar, faction crest, status icon, work-status icon and button) and turns view-model
 * values into their frames, visibility and tooltips. Each property setter stores its value and
 * then redraws the affected clip. Init re-applies the stored status and faction and hides the work
 * icon. Subclasses react through UpdateCursorState and OnButtonClicked.
 */
using ViewModel.Entities;
using FlashView.Events;
using FlashView.Utils;
using Flash;
using Flash.Controls;
using UILocalization;

namespace FlashView.Controls.ContainersWidget.Friends
{
	internal abstract class BaseFriendPanelItem : NonTemplateAnimatedPanelItem, IForceEventDispathcer
	{
		/// <summary>
		/// Frame numbers of the friendStatus clip; LOADING is also the frame count given to that
		/// clip's constraint below.
		/// </summary>
		const int IN_BATTLE = 1;
		const int ON_DRAGON_RIDE = 2;
		const int NOT_IN_GAME = 3;
		const int IN_CASTLE = 4;
		const int IN_TRAINING = 5;
		const int PENDING = 6;
		const int IN_MY_PARTY = 7;
		const int LOADING = 10;

		/// <summary>
		/// Frames of the gerb crest clip; every fraction other than Doct, None included, uses frame
		/// 2.
		/// </summary>
		const int FRACTION_DOCT = 1;
		const int FRACTION_ADORNIAN = 2;

		private FormatedTextField _formatedTextField;
		
		private PlayerStatus _status;
		private PlayerPartyStatus _partyStatus;
		private FractionType _fraction;
		
		[Bind("name_txt")] private readonly TextField _txtName = new TextField();
		[Bind("level")] private readonly FriendLevel _level = new FriendLevel();
		[Bind("avatar")] private readonly FriendPanelAvatar _avatar = new FriendPanelAvatar();
		[FramesCountConstraint(2)]
		[Bind("gerb")] private readonly MovieClip _gerb = new MovieClip();
		[FramesCountConstraint(LOADING)]
		[Bind("friendStatus")] private readonly SystemTooltipControl _statusControl = new SystemTooltipControl();
		[Bind("workStatus")] private readonly SystemTooltipControl _workingState = new SystemTooltipControl();
		[Bind("invite_btn")] private readonly TextButton _button = new TextButton();

		void IForceEventDispathcer.ForceDispatchEvent<T>(T evt)
		{
			DispatchEvent(evt);
		}

		protected override void Init()
		{
			base.Init();
			
			// Title reads and writes through this wrapper, so Title works only after Init has
			// created it.
			_formatedTextField = new FormatedTextField(_txtName, 2, this);

			_txtName.Align = TextAlignment.MiddleCenter;
			_txtName.AutoHeight = true;
			
			// The level badge stays hidden until a Level of zero or more is assigned.
			_level.Visible = false;

			UpdateStatusVisual();
			SetFraction(_fraction);
			
			// All flags false makes the visibility test false, which hides the work icon and
			// resets IsFriendly.
			SetStatus(isWorking: false, isGoodWorker: false, isFriendly: false);
			_button.Click += OnButtonClicked;
		}

		public string Title { get { return _formatedTextField.Text; } set { _formatedTextField.Text = value; } }
		public string ButtonText { get { return _button.Text; } set { _button.Text = value; } }
		public bool ButtonEnabled { get { return _button.Enabled; } set { _button.Enabled = value; } }

		public int Level 
		{
			get { return _level.Level; } 
			set
			{
				_level.Level = value;
				// A negative level such as -1 hides the badge while still storing the number.
				_level.Visible = value >= 0;
			} 
		}

		public virtual bool IsOnline 
		{ 
			get { return _level.IsOnline; } 
			set { _level.IsOnline = value; } 
		}
		
		public string Image { get { return _avatar.Image; } set { _avatar.Image = value; } }
		
		public PlayerStatus Status 
		{ 
			get { return _status; } 
			set
			{
				_status = value;
				UpdateStatusVisual();
				UpdateCursorState();
			} 
		}

		public PlayerRelationType RelationType { get; set; }

		public PlayerPartyStatus PartyStatus 
		{ 
			get { return _partyStatus; } 
			set
			{
				_partyStatus = value;
				UpdateStatusVisual();
			} 
		}

		protected virtual void UpdateCursorState() {}

		public FractionType Fraction 
		{ 
			get { return _fraction; } 
			set
			{
				_fraction = value;
				SetFraction(_fraction);
			} 
		}

		protected IDragIcon DragIcon { get { return _avatar.DragIcon; }  }
		
		public bool IsFriendly { get; private set; }

		/// <summary>
		/// The work icon shows only for a friendly player who is working or can work. Working wins:
		/// frame 2 with the "working in your castle" tooltip, otherwise frame 1. If neither flag is
		/// set, the frame and tooltip are left as they were, but the icon is hidden.
		/// </summary>
		public void SetStatus(bool isWorking, bool isGoodWorker, bool isFriendly)
		{
			IsFriendly = isFriendly;
			// IsFriendly is stored before this early return, so it updates even without the icon.
			if (_workingState == null) return; 

			_workingState.Visible = (isGoodWorker || isWorking) && IsFriendly;

			if (isWorking)
			{
				_workingState.GotoAndStop(2);
				_workingState.TooltipText = TextResources.TooltipFriendPanelFriendWorkingInYourCastle;
			}
			else if (isGoodWorker)
			{
                _workingState.GotoAndStop(1);
                _workingState.TooltipText = TextResources.TooltipFriendPanelFriendCanWorkInYourCastle;
				
			}
		}

		protected void SetImageState(FriendPanelAvatarState state)
		{
			_avatar.SetState(state);
		}

		protected virtual void OnButtonClicked(object sender, MouseEvent e) {}

		private void SetFraction(FractionType fraction)
		{
			// For None the crest is hidden but still moved to frame 2.
			_gerb.Visible = fraction != FractionType.None;
			_gerb.GotoAndStop(fraction == FractionType.Doct ? FRACTION_DOCT : FRACTION_ADORNIAN);
		}

		/// <summary>
		/// Party status is applied after player status, so it overrides both frame and tooltip. For
		/// example, Battle with InParty ends on frame 7 with the group tooltip. A status not listed
		/// in a switch leaves the earlier frame in place.
		/// </summary>
		private void UpdateStatusVisual()
		{
			switch (_status)
			{
				case PlayerStatus.InPeace:
				case PlayerStatus.Offline:
					_statusControl.GotoAndStop(NOT_IN_GAME);
					break;
				case PlayerStatus.Battle:
					_statusControl.GotoAndStop(IN_BATTLE);
					break;
				case PlayerStatus.Mining:
					_statusControl.GotoAndStop(IN_CASTLE);
					break;
				case PlayerStatus.DragonRiding:
					_statusControl.GotoAndStop(ON_DRAGON_RIDE);
					break;
				case PlayerStatus.Training:
					_statusControl.GotoAndStop(IN_TRAINING);
					break;
				case PlayerStatus.Loading:
					_statusControl.GotoAndStop(LOADING);
					break;
			}
			_statusControl.TooltipText = PlayerUtils.GetAsText(_status);

			switch (_partyStatus)
			{
				case PlayerPartyStatus.InviteSent:
				case PlayerPartyStatus.InvitationReceived:
					_statusControl.GotoAndStop(PENDING);
					_statusControl.TooltipText = TextResources.TooltipFriendIsPending;
					
					break;
				case PlayerPartyStatus.InParty:
					_statusControl.GotoAndStop(IN_MY_PARTY);
					_statusControl.TooltipText = TextResources.TooltipFriendInGroup;
					
					break;
			}
			// The icon is hidden only for InPeace with no party relation. Offline still shows the
			// not-in-game frame, and InPeace with a pending invite shows frame 6.
			_statusControl.Visible = !(_status == PlayerStatus.InPeace && _partyStatus == PlayerPartyStatus.NotInParty);
		}
	}
}
