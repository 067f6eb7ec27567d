namespace ViewModel.Entities
{
    /// <summary>
    /// A kind of resource.
    /// </summary>
    public enum ResourceType
    {
        Silver = 0,
        Gold = 1,
        Crystal = 2,
        Population = 3,

        /// <summary>The first faction resource of the Doct.</summary>
        ResourceHuman1 = 4,
        TitansResource1 = ResourceHuman1,
        Ore = ResourceHuman1,

        ResourceHuman2 = 5,
        TitansResource2 = ResourceHuman2,
        Mercury = ResourceHuman2,

        ResourceHuman3 = 6,
        TitansResource3 = ResourceHuman3,

        /// <summary>The first faction resource of the Adorn.</summary>
        ResourceKnight1 = 7,
        KnightsResource1 = ResourceKnight1,
        Wood = ResourceKnight1,

        ResourceKnight2 = 8,
        KnightsResource2 = ResourceKnight2,
        Sulfur = ResourceKnight2,

        ResourceKnight3 = 9,
        KnightsResource3 = ResourceKnight3,
        Gems = ResourceKnight3
    }
}
