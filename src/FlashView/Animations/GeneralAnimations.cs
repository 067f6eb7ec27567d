/*
 * Extension methods that tween one float property of a display object (alpha, X, Y, height or
 * width) from a start value to an end value over a duration. The shorter overloads only fill in a
 * null callback and a null AnimationContext and pass down to the longest one. That overload sets
 * the property to its start value and hands off to Animate. Animate builds a quadratic ease-in-out
 * tween, wires the callback and registers the tween with the context. It then starts the tween and
 * returns the item, so calls can be chained.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Flash;
using Flash.Tweens;

namespace FlashView.Animations
{
    public static class GeneralAnimations
    {
        public static DisplayObject Fade(this DisplayObject item, float duration, float startAlpha, float endAlpha)
        {
            return Fade(item, duration, startAlpha, endAlpha, null);
        }

        public static DisplayObject Fade(this DisplayObject item, float duration, float startAlpha, float endAlpha, Action<DisplayObject> callback)
        {
            return Fade(item, duration, startAlpha, endAlpha, callback, null);
        }

        /// <summary>
        /// Alpha is set to startAlpha immediately, before the tween is built; the slide and size
        /// methods below do the same for their own property.
        /// </summary>
        public static DisplayObject Fade(this DisplayObject item, float duration, float startAlpha, float endAlpha, Action<DisplayObject> callback, AnimationContext animationContext)
        {
            item.Alpha = startAlpha;
            return Animate(item, i => i.Alpha, duration, startAlpha, endAlpha, callback, animationContext);
        }

        public static DisplayObject FadeIn(this DisplayObject item, float duration)
        {
            return FadeIn(item, duration, null);
        }

        public static DisplayObject FadeIn(this DisplayObject item, float duration, Action<DisplayObject> callback)
        {
            // FadeIn and FadeOut always run between 0 and 1 and overwrite whatever alpha the item
            // had; FadeGroup instead starts from each item's current alpha.
            return Fade(item, duration, 0, 1, callback);
        }

        public static DisplayObject FadeIn(this DisplayObject item, float duration, Action<DisplayObject> callback, 
            AnimationContext animationContext)
        {
            return Fade(item, duration, 0, 1, callback, animationContext);
        }

        public static DisplayObject FadeOut(this DisplayObject item, float duration)
        {
            return FadeOut(item, duration, null);
        }

        public static DisplayObject FadeOut(this DisplayObject item, float duration, Action<DisplayObject> callback)
        {
            return Fade(item, duration, 1, 0, callback);
        }

        public static DisplayObject FadeOut(this DisplayObject item, float duration, Action<DisplayObject> callback, 
            AnimationContext animationContext)
        {
            return Fade(item, duration, 1, 0, callback, animationContext);
        }

        /// <summary>
        /// Fades every item from its own current alpha to endAlpha. Only the first item gets the
        /// callback, and that callback receives the whole sequence, so it runs once per group
        /// rather than once per item. All items share the same duration. With an empty sequence
        /// nothing is faded and the callback never runs. The same enumerable is walked here and
        /// handed to the callback again.
        /// </summary>
        public static void FadeGroup<T>(this IEnumerable<T> items, float duration, float endAlpha, Action<IEnumerable<T>> callback = null)
            where T : DisplayObject
        {
            bool isFirst = true;

            Action<DisplayObject> itemCallback = null;
            // Wraps the group callback to fit the per-item Action<DisplayObject> signature; the
            // item argument is ignored.
            if (callback != null)
                itemCallback = t => callback(items);

            foreach (var item in items)
            {
                Fade(item, duration, item.Alpha, endAlpha, isFirst ? itemCallback : null);
                isFirst = false;
            }
        }

        public static DisplayObject SlideHorizontaly(this DisplayObject item, float duration, float startX, float endX)
        {
            return SlideHorizontaly(item, duration, startX, endX, null);
        }

        public static DisplayObject SlideHorizontaly(this DisplayObject item, float duration, float startX, float endX, Action<DisplayObject> callback)
        {
            return SlideHorizontaly(item, duration, startX, endX, callback, null);
        }

        public static DisplayObject SlideHorizontaly(this DisplayObject item, float duration, float startX, float endX, Action<DisplayObject> callback,
            AnimationContext animationContext)
        {
            item.X = startX;
            return Animate(item, i => i.X, duration, startX, endX, callback, animationContext);
        }

        public static DisplayObject SlideVerticaly(this DisplayObject item, float duration, float startY, float endY)
        {
            return SlideVerticaly(item, duration, startY, endY, null);
        }

        public static DisplayObject SlideVerticaly(this DisplayObject item, float duration, float startY, float endY, Action<DisplayObject> callback)
        {
            return SlideVerticaly(item, duration, startY, endY, callback, null);
        }

        public static DisplayObject SlideVerticaly(this DisplayObject item, float duration, float startY, float endY, Action<DisplayObject> callback,
            AnimationContext animationContext)
        {
            item.Y = startY;
            return Animate(item, i => i.Y, duration, startY, endY, callback, animationContext);
        }

        public static DisplayObject AnimateHeight(this DisplayObject item, float duration, float start, float end)
        {
            return AnimateHeight(item, duration, start, end, null);
        }

        public static DisplayObject AnimateHeight(this DisplayObject item, float duration, float start, float end, Action<DisplayObject> callback)
        {
            return AnimateHeight(item, duration, start, end, callback, null);
        }

        public static DisplayObject AnimateHeight(this DisplayObject item, float duration, float start, float end, Action<DisplayObject> callback, AnimationContext animationContext)
        {
            item.Height = start;
            return Animate(item, i => i.Height, duration, start, end, callback, animationContext);
        }

        public static DisplayObject AnimateWidth(this DisplayObject item, float duration, float start, float end)
        {
            return AnimateWidth(item, duration, start, end, null);
        }

        public static DisplayObject AnimateWidth(this DisplayObject item, float duration, float start, float end, Action<DisplayObject> callback)
        {
            return AnimateWidth(item, duration, start, end, callback, null);
        }

        public static DisplayObject AnimateWidth(this DisplayObject item, float duration, float start, float end, Action<DisplayObject> callback, AnimationContext animationContext)
        {
            item.Width = start;
            return Animate(item, i => i.Width, duration, start, end, callback, animationContext);
        }

        /// <summary>
        /// The tween is built from a property expression such as i =&gt; i.X, which tells it which
        /// property of item to write. It uses quadratic ease-in-out easing.
        /// </summary>
        private static DisplayObject Animate(this DisplayObject item, Expression<Func<DisplayObject, float>> expression, float duration,
                                             float startValue, float endValue, Action<DisplayObject> callback, AnimationContext animationContext)
        {
            var tween = new Flash.Tweens.Tween<DisplayObject>(item, expression, Easing.EaseInOut, EasingType.Quadratic)
            {
                Begin = startValue,
                End = endValue,
                Duration = duration
            };

            // The callback is attached to both MotionFinish and MotionStop, so a caller waiting on
            // it is notified whether the tween completes or is stopped.
            if (callback != null)
            {
                tween.MotionFinish += () => callback(item);
                tween.MotionStop += () => callback(item);
            }

            // A context holds at most one tween. A tween it already holds is stopped, here with no
            // moveToEnd argument, and then replaced. Example: FadeOut with context c, then FadeIn
            // with c before the first fade ends; the fade-out is stopped and c's Tween becomes the
            // fade-in tween.
            if (animationContext != null)
            {
                var context = (IAnimationContext)animationContext;
                if (context.Tween != null)
                {
                    context.Tween.Stop();
                    context.Tween = null;
                }
                context.Tween = tween;
            }

            // The tween is started only after the context has been updated, so the context refers
            // to it from its first frame.
            tween.Start();
            return item;
        }
    }
}
