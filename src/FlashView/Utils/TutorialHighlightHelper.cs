/*
 * Plays and stops tutorial highlight animations. The animation is a child clip named
 * "tutorialItemHighlight" inside a given movie clip. HighlightElement starts the clip, records it
 * in a list, and returns a descriptor that can later stop just that highlight. ClearAll stops
 * every recorded highlight and empties the list. HideHighlightAnimation hides a clip without
 * touching the list.
 */
using System.Collections.Generic;
using Flash;
using CydeRa;

namespace FlashView.Utils
{
    public class TutorialHighlightHelper
    {
        /// <summary>
        /// Record kept in the helper's list for one highlighted element.
        /// </summary>
        public class HighlightInstance
        {
            public MovieClip HighlightElement;
        }

        /// <summary>
        /// Handle returned to callers for removing one highlight.
        /// </summary>
        public class HighlightDescriptor
        {
            private TutorialHighlightHelper _highlightHelper;
            private HighlightInstance _highlightInstance;

            public HighlightDescriptor(TutorialHighlightHelper highlightHelper, HighlightInstance highlightInstance)
            {
                _highlightHelper = highlightHelper;
                _highlightInstance = highlightInstance;
            }

            /// <summary>
            /// The fields are nulled after the first removal, so later calls do nothing. After
            /// ClearAll, a call still stops the clip, and Remove on the emptied list just finds
            /// nothing.
            /// </summary>
            public void RemoveHighlight()
            {
                if (_highlightHelper == null)
                    return;
                StopHighlight(_highlightInstance);
                _highlightHelper._currentHighlights.Remove(_highlightInstance);
                _highlightHelper = null;
                _highlightInstance = null;
            }
        }

        private readonly List<HighlightInstance> _currentHighlights = new List<HighlightInstance>();

        public TutorialHighlightHelper()
        {
        }
      
        /// <summary>
        /// Returns null and records nothing when the element has no highlight child. Otherwise the
        /// animation restarts from frame 1 and becomes visible.
        /// </summary>
        public HighlightDescriptor HighlightElement(MovieClip displayObject)
        {
            var highlightAnimaton = GetHighlightAnimation(displayObject); 

            if(highlightAnimaton == null)
                return null;
            highlightAnimaton.MouseEnabled = false;
            highlightAnimaton.MouseChildren = false;

            highlightAnimaton.GotoAndPlay(1);
            highlightAnimaton.Visible = true;
            var highlightInstance = new HighlightInstance
                                        {
                                            HighlightElement = displayObject
                                        };
            _currentHighlights.Add(highlightInstance);
            return new HighlightDescriptor(this, highlightInstance);
        }

        /// <summary>
        /// Descriptors handed out earlier keep their references after this; they are not notified.
        /// </summary>
        public void ClearAll()
        {
            foreach (var highlightedElement in _currentHighlights)
            {
                StopHighlight(highlightedElement);
            }
            _currentHighlights.Clear();
        }

        /// <summary>
        /// The animation is hidden and parked on frame 1, so the next HighlightElement starts from
        /// the first frame.
        /// </summary>
        private static void StopHighlight(HighlightInstance highlightedElement)
        {
            var highlightAnimaton = GetHighlightAnimation(highlightedElement.HighlightElement); 
            if (highlightAnimaton == null)
                return;

            highlightAnimaton.Visible = false;
            highlightAnimaton.GotoAndStop(1);
        }

        /// <summary>
        /// Hides the clip but leaves any recorded instance in the list.
        /// </summary>
        public static void HideHighlightAnimation(MovieClip displayObject)
        {
            var highlightAnimaton = GetHighlightAnimation(displayObject);
            if(highlightAnimaton == null)
                return;

            highlightAnimaton.MouseChildren = false;
            highlightAnimaton.MouseEnabled = false;
            highlightAnimaton.Visible = false;
        }

        /// <summary>
        /// Disables mouse input on the clip so it does not take clicks meant for the element
        /// beneath it. Logs a warning and returns null when the child is missing.
        /// </summary>
        private static MovieClip GetHighlightAnimation(MovieClip displayObject)
        {
            var clip = displayObject.GetChildByName("tutorialItemHighlight") as MovieClip;
            if (clip == null)
            {
                CLI.Warning("Can't find animation {0}", "tutorialItemHighlight", displayObject.Name);
                return null;
            }
            clip.MouseEnabled = false;
            clip.MouseChildren = false;
            return clip;
        }
    }
}
