namespace ViewModel.Entities
{
    /// <summary>
    /// A kind of resource. The values start at 1: the UI shows them as frames of its icons.
    /// </summary>
    public enum ResourceType
    {
        Silver = 1,
        Gold = 2,
        Crystal = 3,
        Population = 4,

        /// <summary>The first faction resource of the Doct.</summary>
        ResourceHuman1 = 5,
        TitansResource1 = ResourceHuman1,
        Ore = ResourceHuman1,

        ResourceHuman2 = 6,
        TitansResource2 = ResourceHuman2,
        Mercury = ResourceHuman2,

        ResourceHuman3 = 7,
        TitansResource3 = ResourceHuman3,

        /// <summary>The first faction resource of the Adorn.</summary>
        ResourceKnight1 = 8,
        KnightsResource1 = ResourceKnight1,
        Wood = ResourceKnight1,

        ResourceKnight2 = 9,
        KnightsResource2 = ResourceKnight2,
        Sulfur = ResourceKnight2,

        ResourceKnight3 = 10,
        KnightsResource3 = ResourceKnight3,
        Gems = ResourceKnight3
    }
}
