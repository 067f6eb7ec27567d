/*
 * Declares the building actions the interface sends; every method takes the Construction it acts
 * on.
 */
using System;

namespace ModelData.Influence2Logic
{
    /// <summary>
    /// The interface's actions on a standing building: selling, pocketing, upgrading, its heroes
    /// and friends, and its production.
    /// </summary>
    public interface IBuildingsInfluence
    {
        void SellConstruction(Construction building);
        void MoveConstructionToPocket(Construction building);
        void UpgradeBuilding(Construction building);
        void PlaceHeroToBuilding(Construction construction, Hero hero);
        void RemoveHeroFromBuilding(Construction construction, Hero hero);
        void PlaceFriendToBuilding(Construction construction, Friend friend);
        void RemoveFriendFromBuilding(Construction construction, Friend friend);
        void StartProduction(Construction construction, int cycle);
        /// <summary>
        /// Same as the overload above, with an extra customValue passed along.
        /// </summary>
        void StartProduction(Construction construction, int cycle, int customValue);
        void StopProduction(Construction construction);
        void CollectResources(Construction construction, int uiIndex);
        /// <summary>
        /// The only method here with a callback, a plain Action with no arguments.
        /// </summary>
        void BuyCycle(Construction construction, Action responseCallback);
        void CollectTalent(Construction building);
    }
}
