/*
 * A base overtip control whose world coordinates map straight onto X and Y by default, and which
 * can fade itself out. The fade tween on Alpha is created once, on first use, and then reused.
 * Each run starts from the current alpha, capped at 1, goes to 0 over Duration (0.3), and hides
 * the control when it finishes.
 */
namespace FlashView.Overtips.Controls {
  using System.Linq.Expressions;
  using Flash.Controls;
  using Flash.Tweens;

  internal class BaseOvertip : Control {
    private const float Duration = 0.3f;

    private Tween<BaseOvertip> _fadeOutAnimation;

    public virtual float WorldX {
      get {
        return X;
      }

      set {
        X = value;
      }
    }

    public virtual float WorldY {
      get {
        return Y;
      }

      set {
        Y = value;
      }
    }

    protected override void Init() {
      base.Init();
    }

    public virtual void StartFadeOutAnimation() {
      if (_fadeOutAnimation == null) {
        _fadeOutAnimation = new Tween<BaseOvertip>(this, container => container.Alpha, Easing.EaseOut, EasingType.Linear);
        _fadeOutAnimation.Start();
        _fadeOutAnimation.Stop();
        _fadeOutAnimation.End = 0f;
        _fadeOutAnimation.Duration = Duration;
        // The handler is attached only once, inside the creation branch, so repeated fades do not
        // add duplicate MotionFinish subscriptions.
        _fadeOutAnimation.MotionFinish += OnMotionFinish;
      }

      // Starting from the current alpha means a fade restarted midway continues from where it is,
      // instead of jumping back to full opacity.
      _fadeOutAnimation.Begin = Alpha < 1f ? Alpha : 1f;
      _fadeOutAnimation.Start();
    }

    public virtual void OnMotionFinish() {
      Visible = false;
    }
  }
}
