using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using CastleTypes;
using CastleTypes.Utils;
using CydeRa;
using CydeRa.Http;
using CydeRa.Log;
using Lobby.Model.Auth;
using Lobby.Model.Enums;
using Lobby.Serialize;
using Lobby.Tools;
using ModelData;
using ModelData.Network;

namespace Lobby.GameServer
{
    /// <summary>
    /// The client's side of the game server: sends the player's actions as requests, applies the
    /// answers ({"response":{...}} or {"error":{"code","message","fatal"}}) to the player's model
    /// and reports the login, the login queue, errors and the connection. In offline mode no
    /// request leaves and the model is built from the static data.
    /// </summary>
    public partial class ActionManager
    {
        /// <summary>
        /// The offline player, under the resources folder.
        /// </summary>
        private const string OfflineDataDBID = "Configs/offlineData.json";

        /// <summary>
        /// The parts of an answer, in the order they are applied.
        /// </summary>
        private static readonly string[] _parts =
        {
            "UserInfo", "ConfigData", "ModelData", "FriendsData", "PartyData", "TamburData", "GuildData",
            "MatchMaking", "MatchmakingSettings",
        };

        private LoginInfo _loginInfo;
        private readonly RequestProcessor _processor;
        private readonly IConfigLoader _configLoader;
        private readonly bool _useStaticVersion;
        private readonly string _clientVersion;
        private readonly bool _guestMode;
        private readonly bool _offlineMode;
        private readonly bool _prettyJson;
        private readonly string _guestGender;
        private readonly string _resourcesFolder;
        private readonly string _snId;
        private string _serverName;
        private readonly string _locale;

        private readonly UserInfo _userInfo = new UserInfo();
        private ModelData.ModelData _modelData;
        private ConfigData _configData;
        private readonly FriendsData _friendsData = new FriendsData();
        private readonly PartyData _partyData = new PartyData();
        private readonly PartyData _tamburData = new PartyData();
        private readonly GuildData _guildData = new GuildData();
        private readonly MatchMaking _matchMaking = new MatchMaking();
        private readonly MatchmakingSettings _matchmakingSettings = new MatchmakingSettings();
        private readonly LogicValidator _logicValidator = new LogicValidator();
        private readonly LocalLogic _localLogic = new LocalLogic();
        private ChatClient.ChatClient _chatClient;
        private string _chatHost;
        private int _chatPort;

        private SynchronizationState _busyState;
        private bool _inQueue;
        private bool _alreadyLogged;
        private bool _isConnectionLost;
        private bool _isAccountActivationSession;
        private bool _needCameraFlyby;
        private bool _enableAutoLogin = true;
        private bool _disableRequestProcessing;
        private bool _updateSecretAfterQueue;
        private double _serverTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        /// <summary>
        /// The offline player as an answer of the server, kept for saving.
        /// </summary>
        private JsonObject _offlineData;

        public event FullRequestResponseDelegate OnResponseReceivedEvent;
        public event EventHandler<OnErrorReceivedArgs> OnErrorReceivedEvent;
        public event EventHandler<OnUnhandledErrorReceivedArgs> OnUnhandledErrorEvent;
        public event EventHandler OnModelDataLoadedEvent;
        public event EventHandler OnRequireActivateAccountEvent;
        public event Action<int, int> OnGetQueueInfoEvent;
        public event Action<string, string, string> OnGetQueueEndedEvent;
        public event Action QueueCancelationStarted;
        public event Action<string[]> OnNicknameCheckerReceivedEvent;
        public event Action OnConnectionLostEvent;
        public event Action OnConnectionRestoreEvent;
        public event Action OnAuthRequestSend;
        public event Action OnAuthorizationDataChange;

        /// <summary>
        /// requestProcessor is null in offline mode.
        /// </summary>
        public ActionManager(LoginInfo loginInfo, RequestProcessor requestProcessor, IConfigLoader configLoader,
            bool useStaticVersion, string clientVersion, bool guestMode, bool offlineMode, bool prettyJson,
            string guestGender, string resourcesFolder, string snId, string serverName, string locale)
        {
            _loginInfo = loginInfo;
            _processor = requestProcessor;
            _configLoader = configLoader;
            _useStaticVersion = useStaticVersion;
            _clientVersion = clientVersion;
            _guestMode = guestMode;
            _offlineMode = offlineMode;
            _prettyJson = prettyJson;
            _guestGender = guestGender;
            _resourcesFolder = resourcesFolder;
            _snId = snId;
            _serverName = serverName;
            _locale = locale;
            _userInfo.ServerName = serverName;
            if (_processor != null)
                _processor.Answered += OnAnswered;
        }

        public LoginInfo LoginInfo { get { return _loginInfo; } }
        public UserInfo UserInfo { get { return _userInfo; } }

        /// <summary>
        /// Null until the server (or the offline mode) sends the model.
        /// </summary>
        public ModelData.ModelData ModelData { get { return _modelData; } }

        /// <summary>
        /// Null until the server (or the offline mode) sends it.
        /// </summary>
        public ConfigData ConfigData { get { return _configData; } }

        public FriendsData FriendsData { get { return _friendsData; } }
        public PartyData PartyData { get { return _partyData; } }

        /// <summary>
        /// The party of the guard ("tambur") the lord is in.
        /// </summary>
        public PartyData TamburData { get { return _tamburData; } }

        public GuildData GuildData { get { return _guildData; } }
        public MatchMaking MatchMaking { get { return _matchMaking; } }
        public MatchmakingSettings MatchmakingSettings { get { return _matchmakingSettings; } }
        public ILogicValidator LogicValidator { get { return _logicValidator; } }
        public LocalLogic LocalLogic { get { return _localLogic; } }
        public ChatClient.ChatClient NetChatClient { get { return _chatClient; } }
        public bool OfflineMode { get { return _offlineMode; } }
        public bool PrettyJson { get { return _prettyJson; } }

        /// <summary>
        /// True once the server has accepted the login, until the logout.
        /// </summary>
        public bool AlreadyLogged { get { return _alreadyLogged; } }

        public bool IsConnectionLost { get { return _isConnectionLost; } }

        /// <summary>
        /// True when the account was activated in this session (the player has just picked a side).
        /// </summary>
        public bool IsAccountActivationSession { get { return _isAccountActivationSession; } }

        /// <summary>
        /// True when the server asks for the camera's fly over the castle.
        /// </summary>
        public bool NeedCameraFlyby { get { return _needCameraFlyby; } }

        /// <summary>
        /// When on, the client logs in again by itself after a lost connection comes back.
        /// </summary>
        public bool EnableAutoLogin
        {
            get { return _enableAutoLogin; }
            set { _enableAutoLogin = value; }
        }

        /// <summary>
        /// When on, new requests are dropped; those already waiting still go.
        /// </summary>
        public bool DisableRequestProcessing
        {
            get { return _disableRequestProcessing; }
            set { _disableRequestProcessing = value; }
        }

        /// <summary>
        /// When on, the secret handed out at the end of the login queue replaces the launcher's.
        /// </summary>
        public bool UpdateSecretAfterQueue
        {
            get { return _updateSecretAfterQueue; }
            set { _updateSecretAfterQueue = value; }
        }

        public SynchronizationState SynchState
        {
            get
            {
                if (_processor != null && _processor.IsBusy)
                    return _busyState;
                if (_alreadyLogged)
                    return SynchronizationState.Synchronized;
                return _inQueue ? SynchronizationState.QueueWaitResponse : SynchronizationState.None;
            }
        }

        /// <summary>
        /// Takes the chat client and connects it to the chat server the login answer named.
        /// </summary>
        public void AssignChat(ChatClient.ChatClient chatClient)
        {
            _chatClient = chatClient;
            if (_chatHost != null)
                _chatClient.Connect(_chatHost, _chatPort, _userInfo.AUid, _userInfo.Nickname);
        }

        /// <summary>
        /// Sends the request, which holds the client in that state until its answer comes.
        /// </summary>
        public void AddRequest(Request request, SynchronizationState state)
        {
            Send(request, state, null);
        }

        /// <summary>
        /// Logs in with the login info (in offline mode: loads the saved offline player, or asks
        /// for the account's activation). An accepted login is followed by the authorization,
        /// whose answer brings the model or asks for the activation.
        /// </summary>
        public void LoginRequest()
        {
            if (_offlineMode)
            {
                LoginOffline();
                return;
            }
            Request request;
            if (_guestMode)
                request = new ZzLoginRequest(_guestGender, _prettyJson);
            else if (_loginInfo.AuthorizationType == AuthorizationType.Snetwork)
                request = new SnLoginRequest(_snId, _loginInfo.Login, _loginInfo.Token, _loginInfo.Token2, _loginInfo.Secret, _prettyJson);
            else
                request = new LoginRequest(_loginInfo.Login, _loginInfo.Token, _prettyJson);
            request.Add("server", _serverName).Add("locale", _locale);
            if (!_useStaticVersion)
                request.Add("version", _clientVersion);
            Send(request, SynchronizationState.Login, delegate(OnReceivedArgs args, OnErrorReceivedArgs errorArgs)
            {
                if (errorArgs != null)
                    return;
                _alreadyLogged = true;
                AuthorizationRequest(0, null);
            });
        }

        /// <summary>
        /// Asks for the player's whole state; uid 0 and a null key take the session's own.
        /// </summary>
        public Request AuthorizationRequest(long uid, string key)
        {
            var request = new Request("AuthorizationRequest", _prettyJson)
                .Add("uid", uid != 0 ? uid : _userInfo.Uid)
                .Add("key", key ?? _userInfo.LoginKey);
            Send(request, _modelData == null ? SynchronizationState.Login : SynchronizationState.ReLogin, null);
            if (OnAuthRequestSend != null)
                OnAuthRequestSend();
            return request;
        }

        public Request LogoutRequest(LogoutRequest request)
        {
            return Send(request, SynchronizationState.Objects, delegate(OnReceivedArgs args, OnErrorReceivedArgs errorArgs)
            {
                _alreadyLogged = false;
            });
        }

        /// <summary>
        /// Takes a place in the login queue; OnGetQueueInfoEvent reports it.
        /// </summary>
        public Request QueueLoginRequest(FullRequestResponseDelegate callback)
        {
            _inQueue = true;
            return Send(new Request("QueueLoginRequest", _prettyJson).Add("token", _loginInfo.Token).Add("server", _serverName),
                SynchronizationState.QueueWaitResponse, callback);
        }

        /// <summary>
        /// Waits up to timeout seconds for news of the queue place; the end of the queue raises
        /// OnGetQueueEndedEvent.
        /// </summary>
        public Request QueuePollRequest(int timeout, FullRequestResponseDelegate callback)
        {
            var request = new Request("QueuePollRequest", _prettyJson).Add("timeout", timeout);
            request.Timeout = timeout * 1000;
            return Send(request, SynchronizationState.QueueWaitResponse, callback);
        }

        public Request QueueCancelRequest()
        {
            if (QueueCancelationStarted != null)
                QueueCancelationStarted();
            return Send(new QueueCancelRequest(_prettyJson), SynchronizationState.QueueWaitResponse,
                delegate(OnReceivedArgs args, OnErrorReceivedArgs errorArgs)
                {
                    _inQueue = false;
                });
        }

        /// <summary>
        /// The callback gets null when the server accepts the nickname.
        /// </summary>
        public Request CheckNicknameRequest(string nickname, Action<OnErrorReceivedArgs> callback)
        {
            return Send(new Request("CheckNicknameRequest", _prettyJson).Add("nickname", nickname), SynchronizationState.Objects, Full(callback));
        }

        public Request ChangeNicknameRequest(string nickname)
        {
            return ChangeNicknameRequest(nickname, null);
        }

        /// <summary>
        /// Gives a new account its nickname; the callback gets null when the server accepts it.
        /// </summary>
        public Request ChangeNicknameRequest(string nickname, Action<OnErrorReceivedArgs> callback)
        {
            return Send(new Request("ChangeNicknameRequest", _prettyJson).Add("nickname", nickname), SynchronizationState.Objects,
                delegate(OnReceivedArgs args, OnErrorReceivedArgs errorArgs)
                {
                    if (errorArgs == null)
                        _userInfo.Nickname = nickname;
                    if (callback != null)
                        callback(errorArgs);
                });
        }

        /// <summary>
        /// Activates the account on the side the player picked; the answer brings the model.
        /// </summary>
        public Request ActivateAccountRequest(PlayerFraction fraction)
        {
            _isAccountActivationSession = true;
            return Send(new Request("ActivateAccountRequest", _prettyJson).Add("fraction", fraction.ToString()), SynchronizationState.Login, null);
        }

        public Request KeepaliveRequest(bool isWindowActive, bool isDeviceActive, int counter)
        {
            return Send(new Request("KeepaliveRequest", _prettyJson).Add("windowActive", isWindowActive)
                .Add("deviceActive", isDeviceActive).Add("counter", counter), SynchronizationState.Synchronized, null);
        }

        /// <summary>
        /// Keeps the session; while the connection is lost, its answer tells that it is back.
        /// </summary>
        public Request TouchRequest()
        {
            return Send(new Request("TouchRequest", _prettyJson), SynchronizationState.Synchronized, null);
        }

        public Request UpdateCameraFlyby()
        {
            _needCameraFlyby = false;
            return Call("UpdateCameraFlyby", null);
        }

        /// <summary>
        /// Moves the model's clock (ModelData.ServerTime, seconds since 1970, as the server last
        /// sent it) on between the server's answers, in whole seconds.
        /// </summary>
        public void UpdateTime(float deltaTime)
        {
            long before = (long)_serverTime;
            _serverTime += deltaTime;
            if ((long)_serverTime != before && _modelData != null)
                _modelData.Update(Node("ServerTime", ((long)_serverTime).ToString()));
        }

        /// <summary>
        /// Applies an answer's parts to the player's state (ModelData to modelData); loaded tells
        /// that the answer brings the whole state, which ends the loading.
        /// </summary>
        public void UpdateModelData(JSONObject response, ModelData.ModelData modelData, bool loaded)
        {
            foreach (string part in _parts)
            {
                JSONNode node = response.GetNode(part);
                if (node == null)
                    continue;
                switch (part)
                {
                    case "UserInfo":
                        ReadUserInfo((JSONObject)node);
                        break;
                    case "ConfigData":
                        if (_configData == null)
                            _configData = new ConfigData();
                        _configData.Update(node);
                        break;
                    case "ModelData":
                        modelData.Update(node);
                        break;
                    case "FriendsData":
                        _friendsData.Update(node);
                        break;
                    case "PartyData":
                        _partyData.Update(node);
                        break;
                    case "TamburData":
                        _tamburData.Update(node);
                        break;
                    case "GuildData":
                        _guildData.Update(node);
                        break;
                    case "MatchMaking":
                        _matchMaking.Update(node);
                        break;
                    case "MatchmakingSettings":
                        _matchmakingSettings.Update(node);
                        break;
                }
            }
            if (loaded && OnModelDataLoadedEvent != null)
                OnModelDataLoadedEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Offline: builds a new player of that side from the static data (the first hero class, the
        /// first quest of each quest line) with friendsCount made-up friends (pictures from
        /// friendsImageRoot, no fame with noFame), and loads it.
        /// </summary>
        public void CreateNewModelData(PlayerFraction fraction, string nickname, string friendsImageRoot, int friendsCount, bool noFame)
        {
            var heroes = new JsonArray();
            List<CastleTypes.Hero> heroClasses = StaticDataCache.SocialRoot.Heroes.heroes;
            if (heroClasses.Count > 0)
                heroes.Add(new JsonObject { { "Id", 1 }, { "PersistentId", heroClasses[0].Id }, { "class_name", heroClasses[0].persistentId }, { "TalentSet", new JsonArray() } });
            var quests = new JsonArray();
            foreach (QuestLine line in StaticDataCache.SocialRoot.Quests)
            {
                if (line.quests.Count == 0)
                    continue;
                var objectives = new JsonArray();
                for (int i = 0; i < line.quests[0].objectives.Count; i++)
                    objectives.Add(new JsonObject { { "index", i } });
                quests.Add(new JsonObject { { "Id", quests.Count + 1 }, { "persistentId", line.quests[0].Id }, { "objectives", objectives } });
            }
            _offlineData = new JsonObject
            {
                { "UserInfo", new JsonObject { { "Nickname", nickname }, { "Fraction", fraction.ToString() }, { "Gender", _guestGender } } },
                { "ConfigData", new JsonObject { { "KEEPALIVE_TIMEOUT", 60 } } },
                { "ModelData", new JsonObject { { "Heroes", heroes }, { "ActiveQuests", quests } } },
                { "FriendsData", new JsonArray() },
            };
            for (int i = 0; i < friendsCount; i++)
            {
                AddFakeFriend(i % 2 == 0 ? FriendGender.Male : FriendGender.Female, i % 2 == 0 ? FriendSide.Light : FriendSide.Dark,
                    noFame ? 0 : 1000, string.Format("{0}fk_that_guy_small.png", friendsImageRoot), i % 2 == 0);
            }
            _isAccountActivationSession = true;
            LoadOffline(_offlineData.ToJsonString());
        }

        /// <summary>
        /// Adds a made-up friend to the friends list, without the server.
        /// </summary>
        public void CreateFakeFriend(FriendGender gender, FriendSide side, int fame, string photoUrl, bool online)
        {
            if (_offlineData == null)
                _offlineData = new JsonObject { { "FriendsData", new JsonArray() } };
            var friends = new JsonArray();
            foreach (Friend friend in _friendsData)
                friends.Add(new JsonObject { { "Id", friend.Id } });
            friends.Add(AddFakeFriend(gender, side, fame, photoUrl, online).DeepClone());
            UpdateModelData(JSONParser.Read(new JsonObject { { "FriendsData", friends } }.ToJsonString()), _modelData, false);
        }

        /// <summary>
        /// Offline: writes the offline player, for the next start.
        /// </summary>
        public void SaveUserInfoAndModelDataAndConfigData()
        {
            if (_offlineData == null)
                return;
            string path = Path.Combine(_resourcesFolder, OfflineDataDBID);
            File.WriteAllText(path, _offlineData.ToJsonString(new JsonSerializerOptions { WriteIndented = _prettyJson }));
            CLI.Debug("Offline data saved to {0}", path);
        }

        /// <summary>
        /// Shows an error as if the server had sent it.
        /// </summary>
        public void ShowError(int code, string args)
        {
            RaiseUnhandledError(string.Format("Error {0}: {1}", code, args), false);
        }

        /// <summary>
        /// Adds the friend to the offline player; made-up friends have negative ids.
        /// </summary>
        private JsonObject AddFakeFriend(FriendGender gender, FriendSide side, int fame, string photoUrl, bool online)
        {
            JsonArray friends = _offlineData["FriendsData"].AsArray();
            int id = -(friends.Count + 1);
            var friend = new JsonObject
            {
                { "Id", id }, { "person_uid", id }, { "nickName", "Friend" + -id }, { "gender", gender.ToString() },
                { "side", side.ToString() }, { "fame", fame }, { "photoUrl", photoUrl }, { "online", online },
            };
            friends.Add(friend);
            return friend;
        }

        private void LoginOffline()
        {
            if (OnAuthRequestSend != null)
                OnAuthRequestSend();
            if (_configLoader != null && _configLoader.IsConfigExist(OfflineDataDBID))
            {
                string text = _configLoader.LoadConfig(OfflineDataDBID);
                _offlineData = JsonNode.Parse(text).AsObject();
                LoadOffline(text);
            }
            else if (OnRequireActivateAccountEvent != null)
            {
                OnRequireActivateAccountEvent(this, EventArgs.Empty);
            }
        }

        private void LoadOffline(string text)
        {
            _modelData = new ModelData.ModelData();
            UpdateModelData(JSONParser.Read(text), _modelData, true);
        }

        /// <summary>
        /// Queues the request unless offline or switched off; the request is returned either way.
        /// </summary>
        private Request Send(Request request, SynchronizationState state, FullRequestResponseDelegate callback)
        {
            if (_processor == null || _disableRequestProcessing)
            {
                CLI.Write(CLI.NetChannel, Level.Debug, "Request not sent: {0}", request);
                return request;
            }
            if (!_processor.IsBusy || state != SynchronizationState.Synchronized)
                _busyState = state;
            _processor.Add(new RequestUnit(request, state, callback));
            return request;
        }

        /// <summary>
        /// Sends a request that changes the player's state, its arguments given as name, value, ...
        /// </summary>
        private Request Call(string method, FullRequestResponseDelegate callback, params object[] args)
        {
            var request = new Request(method, _prettyJson);
            for (int i = 0; i + 1 < args.Length; i += 2)
                request.Add((string)args[i], args[i + 1]);
            return Send(request, SynchronizationState.Objects, callback);
        }

        private static FullRequestResponseDelegate Full(RequestResponseDelegate callback)
        {
            if (callback == null)
                return null;
            return delegate(OnReceivedArgs args, OnErrorReceivedArgs errorArgs)
            {
                if (errorArgs == null)
                    callback(args);
            };
        }

        private static FullRequestResponseDelegate Full(Action<OnErrorReceivedArgs> callback)
        {
            if (callback == null)
                return null;
            return delegate(OnReceivedArgs args, OnErrorReceivedArgs errorArgs) { callback(errorArgs); };
        }

        private static FullRequestResponseDelegate Full(GuildResponseDelegate callback)
        {
            if (callback == null)
                return null;
            return delegate(OnReceivedArgs args, OnErrorReceivedArgs errorArgs) { callback(errorArgs); };
        }

        private void OnAnswered(RequestUnit unit, string text, HttpResponseArgs outcome)
        {
            JSONObject answer = null;
            if (text != null && (outcome.Status == WebExceptionStatus.Success || outcome.Status == WebExceptionStatus.ProtocolError))
            {
                try
                {
                    answer = JSONParser.Read(text);
                }
                catch (Exception e)
                {
                    CLI.Write(CLI.NetChannel, Level.Warning, "Bad answer to {0}: {1}", unit.Request, e.Message);
                }
            }
            if (answer == null)
            {
                EC code = outcome.Status == WebExceptionStatus.Success || outcome.Status == WebExceptionStatus.ProtocolError
                    ? EC.BadResponse : EC.NoConnectionToHost;
                ReportError(unit, (int)code, outcome.Message, false);
                return;
            }
            JSONObject error = answer.GetNode("error") as JSONObject;
            JSONObject response = answer.GetNode("response") as JSONObject;
            if (error != null)
                ReportError(unit, int.Parse(Text(error, "code") ?? "0"), Text(error, "message"), Text(error, "fatal") == "true");
            else if (response == null)
                ReportError(unit, (int)EC.BadResponse, "No response", false);
            else
                Apply(unit, response);
        }

        private void Apply(RequestUnit unit, JSONObject response)
        {
            if (_isConnectionLost)
            {
                _isConnectionLost = false;
                if (OnConnectionRestoreEvent != null)
                    OnConnectionRestoreEvent();
                if (_enableAutoLogin && _alreadyLogged)
                    AuthorizationRequest(0, null);
            }
            JSONObject model = response.GetNode("ModelData") as JSONObject;
            string time = model == null ? null : Text(model, "ServerTime");
            if (time != null)
                _serverTime = double.Parse(time, System.Globalization.CultureInfo.InvariantCulture);
            if (Text(response, "NeedCameraFlyby") == "true")
                _needCameraFlyby = true;
            JSONObject chat = response.GetNode("Chat") as JSONObject;
            if (chat != null)
            {
                _chatHost = Text(chat, "host");
                _chatPort = int.Parse(Text(chat, "port"));
            }
            JSONArray regexes = response.GetNode("NicknameRegexes") as JSONArray;
            if (regexes != null && OnNicknameCheckerReceivedEvent != null)
            {
                var list = new string[regexes.Count];
                for (int i = 0; i < list.Length; i++)
                    list[i] = ((JSONValue)regexes[i]).Text;
                OnNicknameCheckerReceivedEvent(list);
            }

            bool loaded = _modelData == null && response.GetNode("ModelData") != null;
            if (loaded)
                _modelData = new ModelData.ModelData();
            UpdateModelData(response, _modelData, loaded);

            JSONObject queue = response.GetNode("Queue") as JSONObject;
            if (queue != null)
                ReadQueue(queue);
            if (Text(response, "ActivationRequired") == "true" && OnRequireActivateAccountEvent != null)
                OnRequireActivateAccountEvent(this, EventArgs.Empty);

            var args = new OnReceivedArgs(unit);
            if (unit.Callback != null)
                unit.Callback(args, null);
            if (OnResponseReceivedEvent != null)
                OnResponseReceivedEvent(args, null);
        }

        /// <summary>
        /// The queue place ({"length","time"}) or its end ({"server","token","secret"}).
        /// </summary>
        private void ReadQueue(JSONObject queue)
        {
            string server = Text(queue, "server");
            if (server == null)
            {
                if (OnGetQueueInfoEvent != null)
                    OnGetQueueInfoEvent(int.Parse(Text(queue, "length")), int.Parse(Text(queue, "time")));
                return;
            }
            _inQueue = false;
            string token = Text(queue, "token");
            string secret = _updateSecretAfterQueue ? Text(queue, "secret") : _loginInfo.Secret;
            _loginInfo = new LoginInfo(_loginInfo.AuthorizationType, _loginInfo.Login, token, _loginInfo.Token2, secret);
            _processor.Secret = secret;
            _serverName = server;
            _userInfo.ServerName = server;
            if (OnGetQueueEndedEvent != null)
                OnGetQueueEndedEvent(server, token, secret);
        }

        /// <summary>
        /// Fills the user info's properties from the members of the same name; a new login key or
        /// uid goes to the requests and raises OnAuthorizationDataChange.
        /// </summary>
        private void ReadUserInfo(JSONObject node)
        {
            long uid = _userInfo.Uid;
            string key = _userInfo.LoginKey;
            foreach (PropertyInfo property in typeof(UserInfo).GetProperties())
            {
                JSONValue value = node.GetNode(property.Name) as JSONValue;
                if (value != null && property.CanWrite)
                    property.SetValue(_userInfo, value.Text == null ? null : StaticDataReader.ToScalar(property.PropertyType, value.Text));
            }
            if (_userInfo.Uid == uid && _userInfo.LoginKey == key)
                return;
            if (_processor != null)
            {
                _processor.Uid = _userInfo.Uid;
                _processor.LoginKey = _userInfo.LoginKey;
            }
            if (OnAuthorizationDataChange != null)
                OnAuthorizationDataChange();
        }

        /// <summary>
        /// The request's callback and the error handlers hear of it first; unless one of them
        /// deals with it (Done), a lost connection is reported as such after the login and any
        /// other error is shown (fatal before the login).
        /// </summary>
        private void ReportError(RequestUnit unit, int code, string message, bool isFatal)
        {
            CLI.Write(CLI.NetChannel, Level.Warning, "Request {0} failed: {1} ({2})", unit.Request, message, code);
            var errorArgs = new OnErrorReceivedArgs(unit, code, message);
            if (unit.Callback != null)
                unit.Callback(new OnReceivedArgs(unit), errorArgs);
            if (OnErrorReceivedEvent != null)
                OnErrorReceivedEvent(this, errorArgs);
            if (errorArgs.IsDone)
                return;
            if (code == (int)EC.NoConnectionToHost && _alreadyLogged)
            {
                if (!_isConnectionLost)
                {
                    _isConnectionLost = true;
                    if (OnConnectionLostEvent != null)
                        OnConnectionLostEvent();
                }
                return;
            }
            RaiseUnhandledError(string.Format("{0} ({1})", message, code), isFatal || !_alreadyLogged);
        }

        private void RaiseUnhandledError(string message, bool isFatal)
        {
            if (OnUnhandledErrorEvent != null)
                OnUnhandledErrorEvent(this, new OnUnhandledErrorReceivedArgs(message, isFatal));
        }

        /// <summary>
        /// The text of the object's member, or null.
        /// </summary>
        private static string Text(JSONObject node, string name)
        {
            JSONValue value = node.GetNode(name) as JSONValue;
            return value == null ? null : value.Text;
        }

        private static JSONObject Node(string name, string text)
        {
            var members = new Dictionary<string, JSONNode>();
            members[name] = new JSONValue(text);
            return new JSONObject(members);
        }
    }
}
