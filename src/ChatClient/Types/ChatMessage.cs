using System;

namespace ChatClient.Types
{
    /// <summary>
    /// A chat line as the history keeps it for a complaint.
    /// </summary>
    public class ChatMessage
    {
        public ChatMessage(string target, string senderId, string senderName, string text)
        {
            Time = DateTime.Now;
            Target = target;
            SenderId = senderId;
            SenderName = senderName;
            Text = text;
        }

        public DateTime Time { get; private set; }

        /// <summary>
        /// The channel, or the receiver's chat id for a private message.
        /// </summary>
        public string Target { get; private set; }

        public string SenderId { get; private set; }

        public string SenderName { get; private set; }

        public string Text { get; private set; }

        public override string ToString()
        {
            return string.Format("[{0:yyyy-MM-dd HH:mm:ss}] {1} {2} ({3}): {4}", Time, Target, SenderName, SenderId, Text);
        }
    }
}
