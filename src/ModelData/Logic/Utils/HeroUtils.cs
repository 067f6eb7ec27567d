namespace ModelData.Logic.Utils
{
    /// <summary>
    /// The client's own check of talent moves on a hero before the request goes out; the server
    /// has the final say.
    /// </summary>
    public static class HeroUtils
    {
        /// <summary>
        /// Whether the talent may go into that place of the hero's talent set. The model carries no
        /// binding or price of talents yet, so nothing refuses it here.
        /// </summary>
        public static LogicValidatorError CanPlaceItemToHero(Hero hero, Talent item, int talentPos)
        {
            return LogicValidatorError.OK;
        }

        /// <summary>
        /// Whether the talent in that place may leave the hero; an empty place has nothing to refuse.
        /// </summary>
        public static LogicValidatorError CanExtractItemFromHeroByPosition(Hero hero, int talentPos)
        {
            Talent talent = hero.TalentSet.Get(talentPos);
            if (talent == null)
            {
                return LogicValidatorError.OK;
            }
            return CanExtractItemFromHero(hero, talent);
        }

        /// <summary>
        /// Whether the talent may leave the hero's talent set for the inventory.
        /// </summary>
        public static LogicValidatorError CanExtractItemFromHero(Hero hero, Talent talent)
        {
            return LogicValidatorError.OK;
        }

        /// <summary>
        /// Whether the talents in the two places may change places; each must be free to leave
        /// its place.
        /// </summary>
        public static LogicValidatorError CanSwapItemsInHero(Hero hero, int talentPosA, int talentPosB)
        {
            LogicValidatorError error = CanExtractItemFromHeroByPosition(hero, talentPosA);
            if (error != LogicValidatorError.OK)
            {
                return error;
            }
            return CanExtractItemFromHeroByPosition(hero, talentPosB);
        }
    }
}
