/*
 * Shows each log message this listener receives in a message box, passing along only its text and
 * level.
 */
using System;
using UnityEngine;

namespace CydeRa
{
    public class MessagesUIListener : Log.Listener
    {
        public MessagesUIListener(string name, params Log.Level[] levels)
            :
            base(name, levels)
        {
        }

        /// <summary>
        /// Channel, thread and time are ignored here.
        /// </summary>
        protected override void OnMessage(Log.Channel channel, int thread, Log.Level level, DateTime time, string message)
        {
            ExceptionMessageBox.Show(message, level);
        }  
    }
}
