namespace ModelData
{
    /// <summary>
    /// The resources of ResourceTable; a name is the field's, as the server knows it.
    /// </summary>
    public enum CastleResources
    {
        Resource1,
        Resource2,
        Resource3,
        Resource4,
        Resource5,
        Resource6,
        ResourceUpgradePoint,
        ResourceMagicEssence,
    }
}
