/*
 * Helpers for percentage math used by views.
 */
using System;

namespace FlashView.Utils
{
    public static class MathUtils
    {
        public static float CalcPercent(float value, float max)
        {
            // The divisor is at least 1, and the cast truncates: 7 of 9 gives 700/9 = 77.78, which
            // becomes 77.
            float res = (int) ((value*100.0f)/Math.Max(max, 1));
            res = Math.Max(0, res);
            res = Math.Min(100, res);
            return res;
        }
    }
}
