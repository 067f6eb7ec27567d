/*
 * Gathers lobby data objects and services passed in at construction and exposes them as read-only
 * properties for IComponentsAccessor. The constructor only assigns; it does not check for nulls,
 * and every property keeps the instance it was given. The properties have private setters, so the
 * set of components is fixed once the object is built.
 */
using Lobby.Model;
using Lobby.ComponentsManagement;
using ModelData;
using ChatClient;
using ViewControllers;
using ViewControllers.Controllers.MarketingEventsHandler;
using ViewModel;

namespace Lobby.UI.InteractionInterfaces
{
    using ViewControllers;

    public class ComponentsAccessor : IComponentsAccessor
    {
        /// <summary>
        /// partyData and tamburData have the same type, so callers must keep their argument order
        /// straight.
        /// </summary>
        public ComponentsAccessor(
            ModelData.ModelData modelData,
            PartyData partyData,
            PartyData tamburData,

            FriendsData friendsData,

            IInfluence2Logic influence2Logic,

            SceneEvents sceneEvents,
            IUserInfo userInfo,
            ILogicValidator validator,
            MatchMaking matchMaking,
            ChatClient.ChatClient chatClient,
            ConfigData configData,
            GuildData guildData,
            IGameScreenDispatcher gameScreen,
            ISteamBilling steamBilling,
            ISteamDLC steamDLC,
            IGarrezaBilling    garrezaBilling)
        {
            ModelData = modelData;
            PartyData = partyData;
            TamburData = tamburData;
            FriendsData = friendsData;
            Influence2Logic = influence2Logic;
            MatchMaking = matchMaking;
            ChatClient = chatClient;
            // The same instance is stored twice: as the concrete SceneEventsImpl and, below,
            // behind the ISceneEvents interface.
            SceneEventsImpl = sceneEvents;
            SceneEvents = sceneEvents;
            LogicValidator = validator;
            UserInfo = userInfo;
            ConfigData = configData;
            Guild = guildData;
            GameScreenDispatcher = gameScreen;
            SteamBilling = steamBilling;
            SteamDLC = steamDLC;
            GarrezaBilling = garrezaBilling;
        }

        public ModelData.ModelData ModelData { get; private set; }
        public PartyData PartyData { get; private set; }
        public PartyData TamburData { get; private set; }

        public FriendsData FriendsData { get; private set; }
        public ChatClient.ChatClient ChatClient { get; private set; }

        public ConfigData ConfigData { get; private set; }
        public GuildData Guild { get; private set; }

        public IInfluence2Logic Influence2Logic { get; private set; }
        public MatchMaking MatchMaking { get; private set; }
        public ViewControllers.ISceneEvents SceneEvents { get; private set; }
        public SceneEvents SceneEventsImpl { get; private set; }
        public ILogicValidator LogicValidator { get; private set; }
        public IUserInfo UserInfo { get; private set; }
        public IGameScreenDispatcher GameScreenDispatcher { get; private set; }
        public ISteamBilling SteamBilling { get; private set; }
        public ISteamDLC SteamDLC { get; private set; }
        public IGarrezaBilling GarrezaBilling { get; private set; }
    }
}
