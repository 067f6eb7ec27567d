using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ChatClient.Types;
using CydeRa;
using CydeRa.Log;
using Lobby.GameServer;

namespace ChatClient
{
    /// <summary>
    /// The client's chat client: speaks IRC over TCP to the chat server. A player's nick is "U" and
    /// his player id, his user name the id and his real name his nickname. Lines arrive on a
    /// reader thread and are handled, with the events raised, in Update on the engine's thread.
    /// </summary>
    public class ChatClient
    {
        private const string IRC_ID_PREFIX = "U";

        private readonly Queue<string> _received = new Queue<string>();
        private readonly List<string> _channels = new List<string>();
        private readonly Dictionary<string, string> _names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, List<string[]>> _waitingForName = new Dictionary<string, List<string[]>>(StringComparer.OrdinalIgnoreCase);
        private readonly object _writeLock = new object();

        private TcpClient _tcp;
        private StreamWriter _writer;
        private bool _registered;
        private Queue<ChatMessage> _history;
        private int _historySize;
        private int _historyTime;

        /// <summary>
        /// Made after login with the HTTP socket, the game server's address and whether the server
        /// speaks the new chat protocol; the IRC chat needs none of them, Connect names its server.
        /// </summary>
        public ChatClient(HTTPSocketComponent http, string gameServerHost, bool newChatProtocol)
        {
        }

        /// <summary>
        /// A message in a channel: channel, sender's chat id, sender's name, text.
        /// </summary>
        public event Action<string, string, string, string> ChannelMessage;

        /// <summary>
        /// A private message to this player: sender's chat id, sender's name, text.
        /// </summary>
        public event Action<string, string, string> PrivateMessage;

        /// <summary>
        /// The name of a chat operator (an admin) seen in a channel.
        /// </summary>
        public event Action<string> AdminSeen;

        /// <summary>
        /// A notice from the server or an admin.
        /// </summary>
        public event Action<string> Notice;

        /// <summary>
        /// The server refused a message to this channel (muted or banned there).
        /// </summary>
        public event Action<string> SendRefused;

        /// <summary>
        /// This player's chat id; null before Connect.
        /// </summary>
        public string IrcId { get; private set; }

        /// <summary>
        /// This player's nickname as Connect gave it.
        /// </summary>
        public string Nickname { get; private set; }

        /// <summary>
        /// True once the server has welcomed the client.
        /// </summary>
        public bool IsConnected
        {
            get { return _registered; }
        }

        /// <summary>
        /// The kept messages, oldest first; null until EnableMessagesHistory.
        /// </summary>
        public Queue<ChatMessage> History
        {
            get
            {
                DropOldMessages();
                return _history;
            }
        }

        /// <summary>
        /// A player's chat id: "U" and his player id in decimal.
        /// </summary>
        public static string ToIrcId(long auid)
        {
            return IRC_ID_PREFIX + auid;
        }

        /// <summary>
        /// A player's chat id is "U" and his player id in decimal; gives that id back, false (and 0)
        /// if the chat id is not one.
        /// </summary>
        public static bool TryFromIrcId(string ircId, out long auid)
        {
            auid = 0;
            if (string.IsNullOrEmpty(ircId) || !ircId.StartsWith(IRC_ID_PREFIX))
                return false;
            return long.TryParse(ircId.Substring(IRC_ID_PREFIX.Length), out auid);
        }

        /// <summary>
        /// Connects to the chat server in the background and logs in as the player.
        /// </summary>
        public void Connect(string host, int port, long auid, string nickname)
        {
            Disconnect();
            IrcId = ToIrcId(auid);
            Nickname = nickname;
            _names[IrcId] = nickname;
            var tcp = new TcpClient();
            _tcp = tcp;
            var reader = new Thread(delegate() { Read(tcp, host, port, auid); });
            reader.IsBackground = true;
            reader.Start();
        }

        public void Disconnect()
        {
            if (_tcp == null)
                return;
            if (_registered)
                Write("QUIT");
            _tcp.Close();
            _tcp = null;
            _registered = false;
            lock (_writeLock)
            {
                _writer = null;
            }
        }

        /// <summary>
        /// Joins the channel now, or once the server has welcomed the client.
        /// </summary>
        public void Join(string channel)
        {
            if (_channels.Contains(channel))
                return;
            _channels.Add(channel);
            if (_registered)
                Write("JOIN " + channel);
        }

        public void Leave(string channel)
        {
            if (_channels.Remove(channel) && _registered)
                Write("PART " + channel);
        }

        public void SendToChannel(string channel, string text)
        {
            Write("PRIVMSG " + channel + " :" + text);
            Remember(new ChatMessage(channel, IrcId, Nickname, text));
        }

        public void SendToPlayer(string ircId, string text)
        {
            Write("PRIVMSG " + ircId + " :" + text);
            Remember(new ChatMessage(ircId, IrcId, Nickname, text));
        }

        /// <summary>
        /// Keeps up to size messages of the last seconds for complaints.
        /// </summary>
        public void EnableMessagesHistory(int size, int seconds)
        {
            _historySize = size;
            _historyTime = seconds;
            if (_history == null)
                _history = new Queue<ChatMessage>();
        }

        /// <summary>
        /// Handles the lines that arrived since the last frame.
        /// </summary>
        public void Update(float deltaTime)
        {
            while (true)
            {
                string line;
                lock (_received)
                {
                    if (_received.Count == 0)
                        return;
                    line = _received.Dequeue();
                }
                CLI.Write(CLI.ChatChannel, Level.Debug, "Chat: < {0}", line);
                try
                {
                    Handle(line);
                }
                catch (Exception e)
                {
                    CLI.Write(CLI.ChatChannel, Level.Error, "Chat: cannot handle '{0}': {1}", line, e);
                }
            }
        }

        private void Read(TcpClient tcp, string host, int port, long auid)
        {
            try
            {
                tcp.Connect(host, port);
                var stream = tcp.GetStream();
                var writer = new StreamWriter(stream, new UTF8Encoding(false));
                writer.NewLine = "\r\n";
                writer.AutoFlush = true;
                lock (_writeLock)
                {
                    if (_tcp == tcp)
                        _writer = writer;
                }
                Write("NICK " + IrcId);
                Write("USER " + auid + " 0 * :" + Nickname);
                var reader = new StreamReader(stream, new UTF8Encoding(false));
                string line;
                while ((line = reader.ReadLine()) != null && _tcp == tcp)
                {
                    // The server drops clients that leave its pings unanswered, even between frames.
                    if (line.StartsWith("PING"))
                        Write("PONG" + line.Substring(4));
                    else
                        lock (_received)
                        {
                            _received.Enqueue(line);
                        }
                }
            }
            catch (Exception e)
            {
                if (_tcp == tcp)
                    CLI.Write(CLI.ChatChannel, Level.Warning, "Chat: connection to {0}:{1} lost: {2}", host, port, e.Message);
            }
            // A connection Disconnect has replaced says nothing more.
            if (_tcp == tcp)
                lock (_received)
                {
                    _received.Enqueue("ERROR :closed");
                }
        }

        private void Write(string line)
        {
            lock (_writeLock)
            {
                if (_writer == null)
                    return;
                try
                {
                    _writer.WriteLine(line);
                    CLI.Write(CLI.ChatChannel, Level.Debug, "Chat: > {0}", line);
                }
                catch (Exception e)
                {
                    CLI.Write(CLI.ChatChannel, Level.Warning, "Chat: cannot send: {0}", e.Message);
                }
            }
        }

        /// <summary>
        /// Splits ":prefix COMMAND a b :trailing" into prefix nick, command and parameters.
        /// </summary>
        private void Handle(string line)
        {
            string nick = string.Empty;
            if (line.StartsWith(":"))
            {
                int space = line.IndexOf(' ');
                nick = line.Substring(1, space - 1);
                int bang = nick.IndexOf('!');
                if (bang >= 0)
                    nick = nick.Substring(0, bang);
                line = line.Substring(space + 1);
            }
            string trailing = null;
            int colon = line.IndexOf(" :");
            if (colon >= 0)
            {
                trailing = line.Substring(colon + 2);
                line = line.Substring(0, colon);
            }
            var parts = new List<string>(line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            if (trailing != null)
                parts.Add(trailing);

            switch (parts[0])
            {
                case "001":
                    _registered = true;
                    foreach (string channel in _channels)
                        Write("JOIN " + channel);
                    break;
                case "JOIN":
                    // What the channel's members are called (and who of them is an admin).
                    if (nick == IrcId)
                        Write("WHO " + parts[1]);
                    break;
                case "352":
                    // me channel user host server nick flags :hops realname
                    string name = parts[8].Substring(parts[8].IndexOf(' ') + 1);
                    _names[parts[6]] = name;
                    if (parts[7].Contains("*") && AdminSeen != null)
                        AdminSeen(name);
                    break;
                case "315":
                    List<string[]> waiting;
                    if (_waitingForName.TryGetValue(parts[2], out waiting))
                    {
                        _waitingForName.Remove(parts[2]);
                        foreach (string[] message in waiting)
                            Deliver(message[0], message[1], message[2]);
                    }
                    break;
                case "PRIVMSG":
                    if (_names.ContainsKey(nick))
                        Deliver(nick, parts[1], parts[2]);
                    else
                        WaitForName(nick, parts[1], parts[2]);
                    break;
                case "NOTICE":
                    if (Notice != null)
                        Notice(parts[2]);
                    break;
                case "404":
                    if (SendRefused != null)
                        SendRefused(parts[2]);
                    break;
                case "ERROR":
                    _registered = false;
                    break;
            }
        }

        private void WaitForName(string nick, string target, string text)
        {
            List<string[]> waiting;
            if (!_waitingForName.TryGetValue(nick, out waiting))
            {
                waiting = new List<string[]>();
                _waitingForName.Add(nick, waiting);
                Write("WHO " + nick);
            }
            waiting.Add(new[] { nick, target, text });
        }

        private void Deliver(string nick, string target, string text)
        {
            string name;
            if (!_names.TryGetValue(nick, out name))
                name = nick;
            Remember(new ChatMessage(target, nick, name, text));
            if (target.StartsWith("#"))
            {
                if (ChannelMessage != null)
                    ChannelMessage(target, nick, name, text);
            }
            else if (PrivateMessage != null)
                PrivateMessage(nick, name, text);
        }

        private void Remember(ChatMessage message)
        {
            if (_history == null)
                return;
            _history.Enqueue(message);
            DropOldMessages();
        }

        private void DropOldMessages()
        {
            if (_history == null)
                return;
            DateTime oldest = DateTime.Now.AddSeconds(-_historyTime);
            while (_history.Count > 0 && (_history.Count > _historySize || _history.Peek().Time < oldest))
                _history.Dequeue();
        }
    }
}
