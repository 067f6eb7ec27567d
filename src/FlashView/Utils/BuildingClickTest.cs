/*
 * Holds a single shared static list of strings that any code can read or append to.
 */
using System.Collections.Generic;
using CydeRa;

namespace FlashView.Utils
{
    public static class BuildingClickTest
    {
        public static List<string> Times = new List<string>();
    }
}
