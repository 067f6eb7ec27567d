using System;
using System.Linq.Expressions;
using System.Reflection;
using UnityEngine;

namespace Flash.Tweens
{
	/// <summary>
	/// Moves a float property of its target from Begin to End in Duration seconds along an easing
	/// curve, a step each player frame. Start does not touch the property; the first step does.
	/// </summary>
	public class Tween<T> : ITween
	{
		private readonly T _target;
		private readonly PropertyInfo _property;
		private readonly FieldInfo _field;
		private readonly Easing _easing;
		private readonly EasingType _easingType;
		private float _time;
		private bool _isStarted;

		public Tween(T target, Expression<Func<T, float>> property, Easing easing, EasingType easingType)
		{
			_target = target;
			_easing = easing;
			_easingType = easingType;
			Expression body = property.Body;
			while (body is UnaryExpression)
			{
				body = ((UnaryExpression)body).Operand;
			}
			MemberInfo member = ((MemberExpression)body).Member;
			_property = member as PropertyInfo;
			_field = member as FieldInfo;
		}

		public Tween(T target, Expression<Func<T, float>> property, Easing easing, EasingType easingType, float begin, float end, float duration)
			: this(target, property, easing, easingType)
		{
			Begin = begin;
			End = end;
			Duration = duration;
		}

		/// <summary>
		/// Raised when the tween reaches End.
		/// </summary>
		public event Action MotionFinish;

		/// <summary>
		/// Raised when Stop ends a running tween.
		/// </summary>
		public event Action MotionStop;

		public float Begin { get; set; }

		public float End { get; set; }

		/// <summary>
		/// In seconds.
		/// </summary>
		public float Duration { get; set; }

		public bool IsStarted
		{
			get { return _isStarted; }
		}

		/// <summary>
		/// Runs the tween from Begin; a running tween starts over.
		/// </summary>
		public void Start()
		{
			_time = 0f;
			if (!_isStarted)
			{
				_isStarted = true;
				UniFlashPlayer.AddTween(this);
			}
		}

		public void Stop()
		{
			Stop(false);
		}

		/// <summary>
		/// Ends a running tween where it is, or at End when moveToEnd is set, and raises MotionStop.
		/// </summary>
		public void Stop(bool moveToEnd)
		{
			if (!_isStarted)
			{
				return;
			}
			_isStarted = false;
			UniFlashPlayer.RemoveTween(this);
			if (moveToEnd)
			{
				SetValue(End);
			}
			if (MotionStop != null)
			{
				MotionStop();
			}
		}

		bool ITween.Advance(float deltaTime)
		{
			if (!_isStarted)
			{
				return false;
			}
			_time += deltaTime;
			if (_time < Duration)
			{
				SetValue(Begin + (End - Begin) * Ease(_time / Duration));
				return true;
			}
			SetValue(End);
			_isStarted = false;
			if (MotionFinish != null)
			{
				MotionFinish();
			}
			return false;
		}

		private float Ease(float t)
		{
			switch (_easing)
			{
				case Easing.EaseIn:
					return Curve(t);
				case Easing.EaseOut:
					return 1f - Curve(1f - t);
				default:
					return t < 0.5f ? Curve(2f * t) / 2f : 1f - Curve(2f * (1f - t)) / 2f;
			}
		}

		/// <summary>
		/// The ease-in curve of the easing type, from 0 at t = 0 to 1 at t = 1.
		/// </summary>
		private float Curve(float t)
		{
			switch (_easingType)
			{
				case EasingType.Step:
					return t < 1f ? 0f : 1f;
				case EasingType.Sine:
					return 1f - Mathf.Cos(t * Mathf.PI / 2f);
				case EasingType.Quadratic:
					return t * t;
				case EasingType.Cubic:
					return t * t * t;
				case EasingType.Quartic:
					return t * t * t * t;
				case EasingType.Quintic:
					return t * t * t * t * t;
				default:
					return t;
			}
		}

		private void SetValue(float value)
		{
			if (_property != null)
			{
				_property.SetValue(_target, value, null);
			}
			else
			{
				_field.SetValue(_target, value);
			}
		}
	}
}
