using System.Collections.Generic;

namespace ViewModel.Entities
{
    /// <summary>
    /// An amount of each resource (a price, a reward, the lord's cash). Two packs are equal when
    /// every amount is.
    /// </summary>
    public struct ResourcePack
    {
        public ResourcePack(ResourcePack other)
        {
            Silver = other.Silver;
            Gold = other.Gold;
            Crystal = other.Crystal;
            Population = other.Population;
            Resource1 = other.Resource1;
            Resource2 = other.Resource2;
            Resource3 = other.Resource3;
        }

        /// <summary>
        /// A pack with nothing in it.
        /// </summary>
        public static ResourcePack Empty
        {
            get { return new ResourcePack(); }
        }

        public int Silver { get; set; }

        public int Gold { get; set; }

        public int Crystal { get; set; }

        public int Population { get; set; }

        /// <summary>
        /// The faction resources (the kinds depend on the lord's faction).
        /// </summary>
        public int Resource1 { get; set; }

        public int Resource2 { get; set; }

        public int Resource3 { get; set; }

        public bool IsEmpty
        {
            get { return this == Empty; }
        }

        /// <summary>
        /// The first amount that is not 0 (silver, gold, crystal, population, then the faction
        /// resources); 0 for an empty pack.
        /// </summary>
        public int GetFirstValue()
        {
            foreach (var pack in Divide())
                return pack.Silver + pack.Gold + pack.Crystal + pack.Population + pack.Resource1 + pack.Resource2 + pack.Resource3;
            return 0;
        }

        /// <summary>
        /// A pack for each resource that is not 0, in the order of <see cref="GetFirstValue"/>.
        /// </summary>
        public IEnumerable<ResourcePack> Divide()
        {
            if (Silver != 0)
                yield return new ResourcePack { Silver = Silver };
            if (Gold != 0)
                yield return new ResourcePack { Gold = Gold };
            if (Crystal != 0)
                yield return new ResourcePack { Crystal = Crystal };
            if (Population != 0)
                yield return new ResourcePack { Population = Population };
            if (Resource1 != 0)
                yield return new ResourcePack { Resource1 = Resource1 };
            if (Resource2 != 0)
                yield return new ResourcePack { Resource2 = Resource2 };
            if (Resource3 != 0)
                yield return new ResourcePack { Resource3 = Resource3 };
        }

        /// <summary>
        /// Whether this pack holds at least every amount of the other one (so it can pay it).
        /// </summary>
        public bool MoreThan(ResourcePack other)
        {
            return Silver >= other.Silver && Gold >= other.Gold && Crystal >= other.Crystal &&
                   Population >= other.Population && Resource1 >= other.Resource1 &&
                   Resource2 >= other.Resource2 && Resource3 >= other.Resource3;
        }

        public static bool operator ==(ResourcePack a, ResourcePack b)
        {
            return a.Silver == b.Silver && a.Gold == b.Gold && a.Crystal == b.Crystal &&
                   a.Population == b.Population && a.Resource1 == b.Resource1 &&
                   a.Resource2 == b.Resource2 && a.Resource3 == b.Resource3;
        }

        public static bool operator !=(ResourcePack a, ResourcePack b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is ResourcePack && this == (ResourcePack)obj;
        }

        public override int GetHashCode()
        {
            return ((((Silver * 31 + Gold) * 31 + Crystal) * 31 + Population) * 31 + Resource1) * 31 + Resource2 * 7 + Resource3;
        }
    }
}
