/*
 * Adds hover tooltips to interactive Flash objects. Every overload funnels into the Func<string>
 * version with a position. MouseOver fills the shared system tooltip with text and shows it next
 * to the object, and MouseOut hides it. Both go out as events through the force event dispatcher.
 */
using System;
using Flash;
using Flash.Controls;
using FlashView.Controls;

namespace FlashView.Utils
{
    internal static class SystemTooltipHelper
    {
        /// <summary>
        /// Wraps fixed text in a lambda and uses the default position.
        /// </summary>
        public static void AddSystemTooltip(this InteractiveObject tooltipObject, string text, IForceEventDispathcer eventDispatcher)
        {
            AddSystemTooltip(tooltipObject, () => text, eventDispatcher, TooltipPosition.Default);
        }

        public static void AddSystemTooltip(this InteractiveObject tooltipObject, string text, IForceEventDispathcer eventDispatcher, TooltipPosition tooltip)
        {
            AddSystemTooltip(tooltipObject, ()=> text, eventDispatcher, tooltip);
        }

        /// <summary>
        /// The text function is evaluated on every hover, so changing text is picked up without
        /// re-registering.
        /// </summary>
        public static void AddSystemTooltip(this InteractiveObject tooltipObject, Func<string> getTextFunc, IForceEventDispathcer eventDispatcher)
        {
            AddSystemTooltip(tooltipObject, getTextFunc, eventDispatcher, TooltipPosition.Default);
        }

        /// <summary>
        /// Each call adds new handlers with +=, so calling it twice on the same object dispatches
        /// every event twice.
        /// </summary>
        public static void AddSystemTooltip(this InteractiveObject tooltipObject, Func<string> getTextFunc, IForceEventDispathcer eventDispatcher, TooltipPosition tooltip)
        {
            tooltipObject.MouseOver += (s, e) =>
                                           {
                                               var text = getTextFunc();
                                               // Null or empty text at hover time shows nothing,
                                               // though MouseOut still sends a hide event.
                                               if(string.IsNullOrEmpty(text))
                                                   return;
                                               // The text is filled before the visibility event so
                                               // the tooltip appears with its content already set.
                                               eventDispatcher.ForceDispatchEvent(new SystemTooltipFillEvent(text));
                                               eventDispatcher.ForceDispatchEvent(new VisibilityTooltipEvent(true, tooltipObject, tooltip));
                                           };
            tooltipObject.MouseOut += (s, e) =>
                                          {
                                              // The position is passed with both the show and hide events.
                                              eventDispatcher.ForceDispatchEvent(new VisibilityTooltipEvent(false, tooltipObject, tooltip));
                                          };
        }
    }
}
