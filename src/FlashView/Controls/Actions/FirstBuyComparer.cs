/*
 * Treats two construction controls as equal when their first plans share an Id, so set operations
 * such as Except can match controls by plan. Null never equals anything, not even null.
 */
namespace FlashView.Controls.Actions
{
    using FlashView.Controls.ContainersWidget.Constructions;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal class FirstBuyComparer : IEqualityComparer<ConstructControl>
    {
        public bool Equals(ConstructControl x, ConstructControl y)
        {
            if (x == null || y == null)
            {
                return false;
            }
            return x.Plans.First().Id.Equals(y.Plans.First().Id);
        }

        public int GetHashCode(ConstructControl obj)
        {
            return obj.Plans.First().Id.GetHashCode();
        }
    }
}
