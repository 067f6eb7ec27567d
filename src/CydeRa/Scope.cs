namespace CydeRa
{
    /// <summary>
    /// Where a settings value lives; each scope has its own folder in
    /// CLI.CommandsManager.ConfigSearchFolders.
    /// </summary>
    public enum Scope
    {
        DEFAULT,
        App,
        Common,
        User,
        Session,
        PrevSession,
        Personal,
        Cache
    }
}
