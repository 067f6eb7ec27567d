/*
 * Keeps static state for the single active drag. TryStartDrag accepts a drag only when the mouse
 * is inside the icon. It then stores the drag object, shows an enlarged copy of the icon,
 * highlights the talent level and any hero or friend panels that would accept it, plays a sound
 * and raises StartDraging. On each Render of the visual object the copy follows the mouse, and the
 * drag ends if the pointer leaves the screen. EndDrag undoes the highlights, hides the copy and
 * raises EndDraging. VisualObject must be set before any drag starts, because PrepareVisualObject
 * dereferences it.
 */
namespace FlashView.DragNDrop
{
    using Flash;
    using Flash.Utils;
    using UnityEngine;

    internal static class DnDController
    {
        // Events
        public static event System.Action StartDraging;

        public static event System.Action EndDraging;

        // Drag
        public static DragObject DragObject { get; private set; }

        public static IDropTalentLevelHighlighter TalentLevelHighlighter { get; set; }

        public static IDropHighlight DropHeroHightlight { get; set; }

        public static IDropHighlight DropFriendHightlight { get; set; }

        /// <summary>
        /// The setter moves the Render subscription from the old object to the new one, so only the
        /// current visual object drives position updates.
        /// </summary>
        public static FlashDragObject VisualObject
        {
            private get { return _visualObject; }
            set
            {
                if (_visualObject != null)
                {
                    _visualObject.Render -= OnVisualObjectRender;
                }

                _visualObject = value;

                if (_visualObject != null)
                {
                    _visualObject.Render += OnVisualObjectRender;
                }
            }
        }

        public static bool IsDragging { get; private set; }

        /// <summary>
        /// Enlarges the drag copy by 10 percent; it is also used to centre the copy.
        /// </summary>
        private const float SCALE_FACTOR = 0.1f;
        private static Vector2 _startMousePos;
        private static Vector2 _pos;
        private static FlashDragObject _visualObject;

        // Start Drag
        public static bool TryStartDrag(DragObject dragObject)
        {
            var localMousePos = dragObject.DragIcon.GlobalToLocal(FlashInput.MousePosition);
            // The mouse position is converted into the icon's local space. A point outside
            // 0..Width or 0..Height leaves the state unchanged and returns the current IsDragging
            // flag.
            if (localMousePos.x < 0
                || localMousePos.y < 0 
                || localMousePos.x > dragObject.DragIcon.Width
                || localMousePos.y > dragObject.DragIcon.Height)
            {
                return IsDragging;
            }

            DragObject = dragObject;
            IsDragging = true;
            PrepareVisualObject();

            UpdateVisualElementPos();
            TryToLevelHighlight(dragObject);

            Unity.Components.SoundsManager.Sound.PlayUI("Click");

            // Panels are highlighted only if the dragged object accepts that panel's context. A
            // new context without a dispatcher is built just for the test.
            if (DropHeroHightlight != null && DragObject.CanDropTo(new HeroBuildingPanelDropContext()))
            {
                DropHeroHightlight.StartHightligh();
                DropHeroHightlight.StartHighLightSlots();
            }

            if (DropFriendHightlight != null && dragObject.CanDropTo(new FriendBuildingPanelDropContext()))
            {
                DropFriendHightlight.StartHightligh();
                DropFriendHightlight.StartHighLightSlots();
            }

            EventHelper.Invoke(StartDraging);
            return IsDragging;
        }

        private static void PrepareVisualObject()
        {
            VisualObject.Icon = DragObject.DragIcon.Image;
            VisualObject.SetSize(DragObject.DragIcon.Width, DragObject.DragIcon.Height);
            VisualObject.Visible = true;
            // Each side grows by 10 percent; a 64 pixel icon becomes 70.4.
            VisualObject.Width += VisualObject.Width * SCALE_FACTOR;
            VisualObject.Height += VisualObject.Height * SCALE_FACTOR;
            // The mouse position at grab time and the icon's global origin together keep the grab
            // offset while moving.
            _startMousePos = FlashInput.MousePosition;
            _pos = DragObject.DragIcon.LocalToGlobal(new Vector2(0, 0));
        }

        // EndDrag
        public static void EndDrag()
        {
            if (!IsDragging)
            {
                return;
            }

            Unity.Components.SoundsManager.Sound.PlayUI("ButtonCancelSmall");

            // Repeats the start-time acceptance tests, so the highlights that were started are the
            // ones stopped.
            if (DropHeroHightlight != null && DragObject.CanDropTo(new HeroBuildingPanelDropContext()))
            {
                DropHeroHightlight.StopHightligh();
                DropHeroHightlight.StopHighLightSlots();
            }
            if (DropFriendHightlight != null && DragObject.CanDropTo(new FriendBuildingPanelDropContext()))
            {
                DropFriendHightlight.StopHightligh();
                DropFriendHightlight.StopHighLightSlots();
            }

            // The level is read before DragObject is cleared. Unlike at start,
            // HightlightLevel(false, ...) is called even for a negative level.
            var level = DragObject.GetDropLevelHighlight();
            IsDragging = false;
            DragObject = null;
            VisualObject.Visible = false;

            if (TalentLevelHighlighter != null)
            {
                TalentLevelHighlighter.HightlightLevel(false, level);
            }

            EventHelper.Invoke(EndDraging);
        }

        private static void TryToLevelHighlight(DragObject dragObject)
        {
            if (TalentLevelHighlighter == null)
            {
                return;
            }

            var level = dragObject.GetDropLevelHighlight();
            if (level >= 0)
            {
                TalentLevelHighlighter.HightlightLevel(true, level);
            }
        }

        private static void OnVisualObjectRender(object sender, Flash.Event e)
        {
            if (!IsDragging)
            {
                return;
            }

            UpdateVisualElementPos();

            var pos = FlashInput.MousePosition;

            // A pointer outside the screen rectangle ends the drag.
            if (pos.x > UnityEngine.Screen.width || pos.x < 0 || pos.y > UnityEngine.Screen.height || pos.y < 0)
            {
                EndDrag();
            }
        }

        private static void UpdateVisualElementPos()
        {
            var currentMousePos = FlashInput.MousePosition;
            // Equals the current mouse position minus the grab point plus the icon origin.
            // Example: icon at (100,200), grab at (110,215), mouse at (150,260) gives (140,245).
            // Subtracting 3.2 for a 64 pixel icon gives X = 136.8, which centres the 70.4 pixel
            // copy over the original icon's area.
            var mouseDeltaPosition = currentMousePos - (_startMousePos - _pos);

            VisualObject.X = mouseDeltaPosition.x - (DragObject.DragIcon.Width * SCALE_FACTOR / 2);
            VisualObject.Y = mouseDeltaPosition.y - (DragObject.DragIcon.Height * SCALE_FACTOR / 2);
        }
    }
}
