using System.ComponentModel;

namespace FlashView.ViewEntities
{
    /// <summary>
    /// Набор иконок ресурсов, должен всегда соотвествовать резолвам
    /// </summary>
    internal enum ResourceIconType
    {
        /// <summary>Сон</summary>
        [Description("sleep")] Sleep,

        /// <summary>Энергия</summary>
        [Description("bath")] Energy,

        /// <summary>Префикторий</summary>
        [Description("broom")] Stars,

        /// <summary>Кристалл</summary>
        [Description("crystal")] Crystal,

        /// <summary>Разбитый кристалл</summary>
        [Description("broken")] BrokenCrystal,

        /// <summary>Хлеб</summary>
        [Description("bread")] Bread,

        /// <summary>Гриб</summary>
        [Description("shroom")] Mushroom,

        /// <summary>Руда</summary>
        [Description("ore")] Ore,

        /// <summary>Смола</summary>
        [Description("gum")] Gum,

        /// <summary>Дерево</summary>
        [Description("wood")] Wood,

        /// <summary>Шелк</summary>
        [Description("silk")] Silk,

        /// <summary>Серебро</summary>
        [Description("silver")] Silver,

        /// <summary>Золото</summary>
        [Description("gold")] Gold,

        /// <summary>Опыт</summary>
        [Description("exp")] Expirience,

        /// <summary>Лорд</summary>
        [Description("lord")] Fame,

        /// <summary>Большой опыт</summary>
        [Description("heroExp")] HeroBigExpirience,

        /// <summary>The faction resources by their place in a pack: food (Resource3), ore (Resource2) and wood (Resource1); _D and Kingdom are the Doct's, _A and Humans the Adorn's.</summary>
        [Description("bread")] Food_D = Bread,
        [Description("shroom")] Food_A = Mushroom,
        [Description("ore")] Ore_D = Ore,
        [Description("gum")] Ore_A = Gum,
        [Description("wood")] Wood_D = Wood,
        [Description("silk")] Wood_A = Silk,
        [Description("bread")] KingdomResource3 = Bread,
        [Description("ore")] KingdomResource2 = Ore,
        [Description("wood")] KingdomResource1 = Wood,
        [Description("shroom")] HumansResource3 = Mushroom,
        [Description("gum")] HumansResource2 = Gum,
        [Description("silk")] HumansResource1 = Silk
    }
}
