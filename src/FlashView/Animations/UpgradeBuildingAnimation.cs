/*
 * Drives resource-upgrade effects made of three child clips, plus an upgrade button clip, by
 * looking each one up by name on a control. AnimateBuildingUpgrade and
 * StopAnimatingBuildingUpgrade find the three clips and give up with a warning if any is missing,
 * while the button methods share GetUpgradeBtnAnimation for the same lookup.
 * StartUpgradeButtonAnimation pairs playback with a FinishNotifier that calls back once the button
 * clip reaches its last frame or returns to frame 1.
 */
using System;
using Flash;
using Flash.Controls;
using CydeRa;

namespace FlashView.Animations
{
	public static class UpgradeBuildingAnimation
	{
		private const string SmallName = "resourceUpdateRoundDown_mc";
		private const string BigName = "resourceUpdateRoundUp_mc";
		private const string GlowName = "resourceUpdateGlow_mc";
		private const string ButtonBuildingName = "buttonUpgradeCoolDown_mc";
		private const int SmallFrame = 1;
		private const int BigFrame = 1;
		private const int GlowFrame = 1;
		private const int AnimationFrameActive = 2;
		private const int AnimationFrameStop = 1;

		public static void AnimateBuildingUpgrade( this Control resourceControl )
		{
			var smallMC = resourceControl.GetChildByName(SmallName) as MovieClip;
			var bigMC = resourceControl.GetChildByName(BigName) as MovieClip;
			var glowMC = resourceControl.GetChildByName( GlowName ) as MovieClip;

			if (smallMC == null)
			{
				CLI.Warning( "Can't find animation {0}", SmallName);
				return;
			}
			if (bigMC == null)
			{
				CLI.Warning("Can't find animation {0}", BigName);
				return;
			}
			if ( glowMC == null )
			{
				CLI.Warning("Can't find animation {0}", GlowName);
				return;
			}
			// Restarts only when all three clips rest together at their last frame or at frame 1,
			// so a call during playback does not cut the effect short; with 20-frame clips, frames
			// 20/20/20 or 1/1/1 restart, while 7/7/7 is left running.
			if ( ( smallMC.CurrentFrame == smallMC.TotalFrames && bigMC.CurrentFrame == bigMC.TotalFrames && glowMC.CurrentFrame == glowMC.TotalFrames )
				|| ( smallMC.CurrentFrame == 1 && bigMC.CurrentFrame == 1 && glowMC.CurrentFrame == 1 ) )
			{
				smallMC.GotoAndPlay(SmallFrame);
				bigMC.GotoAndPlay(BigFrame);
				glowMC.GotoAndPlay( GlowFrame );
			}
		}

		public static void StopAnimatingBuildingUpgrade( this Control resourceControl )
		{
			var smallMC = resourceControl.GetChildByName(SmallName) as MovieClip;
			var bigMC = resourceControl.GetChildByName(BigName) as MovieClip;
			var glowMC = resourceControl.GetChildByName(GlowName) as MovieClip;

			if (smallMC == null)
			{
				CLI.Warning( "Can't find animation {0}", SmallName );
				return;
			}
			if (bigMC == null)
			{
				CLI.Warning( "Can't find animation {0}", BigName );
				return;
			}
			if ( glowMC == null )
			{
				CLI.Warning("Can't find animation {0}", GlowName);
				return;
			}

			smallMC.GotoAndStop(SmallFrame);
			bigMC.GotoAndStop(SmallFrame);
			glowMC.GotoAndStop( GlowFrame );
		}

		public static void StartUpgradeButtonAnimation( this Control buttonControl, Action callback )
		{
			// The notifier is created before the jump to frame 2 but tests frames only on Render,
			// after this call has moved the clip off frame 1; if the clip is missing it invokes
			// the callback at once.
			new FinishNotifier( buttonControl, callback );
			var button = GetUpgradeBtnAnimation( buttonControl );
			if( button != null )
			{
				button.GotoAndPlay( AnimationFrameActive );
			}
		}

		public static void StopUpgradeButtonAnimation( this Control buttonControl )
		{
			var button = GetUpgradeBtnAnimation( buttonControl );
			if( button != null )
			{
				button.GotoAndStop( AnimationFrameStop );
			}
		}

		private static MovieClip GetUpgradeBtnAnimation( Control buttonControl )
		{
			var button = buttonControl.GetChildByName( ButtonBuildingName ) as MovieClip;

			if( button == null )
			{
				CLI.Warning( "Can't find animation {0}", ButtonBuildingName );
				return null;
			}
			return button;
		}

		/// <summary>
		/// Lives only through its Render subscription, which the event's delegate holds;
		/// unsubscribing after the callback releases it.
		/// </summary>
		private class FinishNotifier
		{
			private readonly Control _control;
			private readonly Action _callbackFunc;
			private readonly MovieClip _animation;

			public FinishNotifier( Control control, Action callbackFunc )
			{
				_animation = GetUpgradeBtnAnimation( control );
				if( _animation == null )
				{
					callbackFunc();
					return;
				}
				_control = control;
				_callbackFunc = callbackFunc;
				_control.Render += OnRenderControl;
			}

			private void OnRenderControl( object sender, Event e )
			{
				// A clip at frame 1 counts as finished too, so an animation stopped back at its
				// first frame, for instance by StopUpgradeButtonAnimation, also fires the
				// callback.
				if( _animation.CurrentFrame == _animation.TotalFrames || _animation.CurrentFrame == 1 )
				{
					_callbackFunc();
					_control.Render -= OnRenderControl;
				}
			}
		}

	}
}
