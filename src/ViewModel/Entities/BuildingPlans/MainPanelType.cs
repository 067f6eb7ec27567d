namespace ViewModel.Entities.BuildingPlans
{
    /// <summary>
    /// The panel shown at the bottom of the screen.
    /// </summary>
    public enum MainPanelType
    {
        /// <summary>No panel.</summary>
        None = 0,
        Closed = None,

        Hero = 1,
        Heroes = Hero,
        MessagesWindow = Hero,
        Tavern = Hero,

        Construction = 2,
        Build = Construction,
        Buildings = Construction,
        StatsWindow = Construction,

        Friends = 3,
        FriendsWindow = Friends,

        Chat = 4,
        ChatWindow = Chat,

        Guilds = 5,

        /// <summary>Only the buttons; the panel is hidden.</summary>
        ButtonsOnly = 6,
        MapOnly = ButtonsOnly,
        Quest = ButtonsOnly
    }
}
