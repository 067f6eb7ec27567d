namespace ViewModel.Entities.Quests
{
    /// <summary>
    /// An element of the talents panel a quest can point the player to.
    /// </summary>
    public enum HighlightItemType
    {
        UpgradeTalent = 0,
        Unsoulbound = 1,
        Remove = 2
    }
}
