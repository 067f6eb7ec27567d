/*
 * A fading highlight for one talent level, identified by Index; hovering dispatches a tooltip
 * event with that index, showing it on mouse over and hiding it on mouse out.
 */
using Flash;
using Flash.Controls;
using FlashView.Animations;
using FlashView.Events;

namespace FlashView.Controls
{
	internal class TalentHighLight : Control
	{
		private const float DURATION = 0.5f;
		private readonly AnimationContext _fadeContext = new AnimationContext();

		public TalentHighLight()
		{
		}

		public int Index
		{
			get;
			set;
		}

		protected override void Init()
		{
			base.Init();
			Alpha = 0;
		}

		public void StartShowingAnimation(float alphaPoint)
		{
			// Duration scales with the alpha distance: fading from 0 to 1 takes 0.5 seconds, and
			// from 0.4 to 1 takes 0.3.
			var seconds = DURATION * (alphaPoint - Alpha);
			GeneralAnimations.Fade(this, seconds, Alpha, alphaPoint, null, _fadeContext);
		}

		public void StartHidingAnimation(float alphaPoint = 0f)
		{
			// Scaled by the current alpha rather than by the target, so fading out from full alpha
			// takes 0.5 seconds.
			var seconds = DURATION * Alpha;
			GeneralAnimations.Fade(this, seconds, Alpha, alphaPoint, null, _fadeContext);
		}

		protected override void OnMouseOver(MouseEvent args)
		{
			base.OnMouseOver(args);
			DispatchEvent(new TalentLevelTooltipEvent(true, Index));
		}

		protected override void OnMouseOut(MouseEvent args)
		{
			base.OnMouseOut(args);
			DispatchEvent(new TalentLevelTooltipEvent(false, Index));
		}
	}
}
