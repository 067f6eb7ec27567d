/*
 * Shared static state for the map editor: the selected construction and its list scroll, display
 * toggles, the current fraction, and the chosen map grade index with its text-field string.
 */
using CastleTypes;
using UnityEngine;

namespace Unity.Components.MapEditor
{
    public static class Properties
    {
        public static Constructon CurrentConstruction = null;
        public static Vector2 ScrollConstruction = Vector2.zero;

        public static bool ShowModel = true;
        public static bool ShowConstructionsPanel = false;

        public static PlayerFraction CurrentFraction = PlayerFraction.Human;

        public static int MapGradeIndex = 0;
        public static string MapGradeIndexFieldValue = "0";
    }
}
