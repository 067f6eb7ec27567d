using ModelData.BasicTypes;

namespace ModelData
{
    /// <summary>
    /// The server's settings for the client, sent with the model.
    /// </summary>
    public class ConfigData : ModelDataObject
    {
        /// <summary>
        /// Seconds between two keep-alive requests.
        /// </summary>
        public int KEEPALIVE_TIMEOUT;

        /// <summary>
        /// True when the chat server speaks the new protocol.
        /// </summary>
        public bool NEW_CHAT_PROTOCOL;

        public PingInfo PingInfo;

        /// <summary>
        /// Null when the server sends none; the chat then keeps no history.
        /// </summary>
        public ComplaintsSettings ComplaintsSettings;

        /// <summary>
        /// Gold to unbind a talent of each rarity.
        /// </summary>
        public int COST_UNSOULBOUND_TALENT_BLUE;
        public int COST_UNSOULBOUND_TALENT_VIOLET;
        public int COST_UNSOULBOUND_TALENT_ORANGE;

        /// <summary>
        /// Seconds a friend stays passive after a match.
        /// </summary>
        public int TIME_TO_STAY_PASSIVE;

        public float PREMIUM_ACCOUNT_BONUS;
        public float PREMIUM_ACCOUNT_TAVERN_BONUS;
        public float ProductionDiscount;

        public int LIBRARY_SIZE;
        public int REQUIRED_LEVEL_FOR_EXCLUSIVE_TALENTS;
        public int MAX_GUILD_TALENTS_ON_HERO;
        public int GUILD_MAX_SIZE;
        /// <summary>
        /// How many best members count for the guild's rating.
        /// </summary>
        public int GUILD_TOP_PLAYERS;
        public int GUILD_RENAME_PRICE;
        public int GUILD_BANK_SIZE;
        public int GUILD_BANK_TAKE_LIMIT;
        public int GUILD_BANK_DONATE_LIMIT;

        /// <summary>
        /// The energy a rested hero has.
        /// </summary>
        public int HERO_MAX_ENERGY;

        /// <summary>
        /// The lord level talents can be upgraded from.
        /// </summary>
        public int REQUIRED_LEVEL_FOR_TALENT_UPGRADE;

        /// <summary>
        /// The free changes of name and side, and the gold each further one costs.
        /// </summary>
        public int FREE_NICKNAME_CHANGES;
        public int NICKNAME_CHANGE_COST;
        public int FREE_FRACTION_CHANGES;
        public int FRACTION_CHANGE_COST;

        /// <summary>
        /// True when a purchase for gold asks Yes/No first.
        /// </summary>
        public bool SHOW_BUY_CONFIRMATION;

        /// <summary>
        /// Wins a newbie needs before the first-win badges go.
        /// </summary>
        public int NEWBIE_WINS;

        /// <summary>
        /// The persistentIds of heroes the castle does not offer.
        /// </summary>
        public StringList INVALID_HEROES = new StringList();

        /// <summary>
        /// The page where gold is bought, and the Garreza payment page.
        /// </summary>
        public string PAY_URL;
        public string GARREZA_PAY_SERVER;

        public MonetizationDisablers MonetizationDisablers = new MonetizationDisablers();

        public ConfigData()
        {
            PingInfo = new PingInfo();
        }
    }
}
