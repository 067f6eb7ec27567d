/*
 * Extension methods that restart named movie clips inside a talent window control: one plays the
 * talents bar clip from frame 1, the other plays the item-library button clip from frame 2.
 */
using Flash.Controls;

namespace FlashView.Animations
{
	public static class TalentWindowAnimations
	{
		private const string TalentAnimationName = "anim_mc";
		private const int TalentAnimationFrame = 1;
		private const string TalentButtonAnimationName = "itemLibraryButtonReal_mc";
		private const int TalentButtonAnimationFrame = 2;

		public static void AnimateUnsoulbound( this Control target )
		{
			var talentsBar = target.GetChildByName( "anim_mc" ) as Flash.MovieClip;

			// A missing child only logs a warning and leaves the control untouched; no exception
			// is raised.
			if( talentsBar == null )
			{
				CydeRa.CLI.Warning( "Can't find animation {0}", TalentAnimationName );
				return;
			}

			talentsBar.GotoAndPlay( TalentAnimationFrame );
		}

		public static void AnimateUnsoulboundButton( this Control target )
		{
			var talentButton = target.GetChildByName( "itemLibraryButtonReal_mc" ) as Flash.MovieClip;

			if( talentButton == null )
			{
				CydeRa.CLI.Warning( "Can't find animation {0}", TalentButtonAnimationName );
				return;
			}

			talentButton.GotoAndPlay( TalentButtonAnimationFrame );
		}
	}
}
