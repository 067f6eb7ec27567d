namespace ModelData.Influence2Logic
{
    /// <summary>
    /// The interface's actions on heroes: buying, hiring and their skins.
    /// </summary>
    public interface IHeroesInfluence
    {
        void BuyHero(int persistentId);
        void BuyHeroGold(int persistentId);
        void BuySpecialHero();
        void HireHero(int persistentId);
        void ResetHeroStats(Hero hero);
        void BuySkin(int persistentId);
        void SelectSkin(Hero hero, long skinId);
        void IncreaseStat(Hero hero, HeroStat stat, int value);
    }
}
