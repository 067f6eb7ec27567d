using Lobby.Model;
using ModelData;
using ViewControllers.Controllers.MarketingEventsHandler;

namespace ViewControllers
{
    /// <summary>
    /// The lobby services that the view controllers read: the player's model and the ways to act on it.
    /// </summary>
    public interface IComponentsAccessor
    {
        ModelData.ModelData ModelData { get; }
        PartyData PartyData { get; }
        PartyData TamburData { get; }
        FriendsData FriendsData { get; }
        MatchMaking MatchMaking { get; }
        ChatClient.ChatClient ChatClient { get; }
        ILogicValidator LogicValidator { get; }
        ConfigData ConfigData { get; }
        GuildData Guild { get; }
        IInfluence2Logic Influence2Logic { get; }
        ISceneEvents SceneEvents { get; }
        IUserInfo UserInfo { get; }
        ISteamBilling SteamBilling { get; }
        ISteamDLC SteamDLC { get; }
        IGarrezaBilling GarrezaBilling { get; }
    }
}
