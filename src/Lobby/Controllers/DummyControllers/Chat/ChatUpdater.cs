/*
 * Calls ChatClient.Update every frame with the frame time, driven by the IRCTimerBeh on a
 * GameObject named "ChatUpdater". That GameObject is reused if one already exists and created
 * otherwise.
 */
using System;
using ChatClient;
using UnityEngine;

namespace Lobby.Controllers.DummyControllers.Chat
{
    internal class ChatUpdater
    {
        private readonly ChatClient.ChatClient _chatClient;

        private readonly IRCTimerBeh _timerBeh;

        public ChatUpdater(ChatClient.ChatClient chatClient)
        {
            _chatClient = chatClient;
            GameObject go = GameObject.Find("ChatUpdater");
            if (go == null)
            {
                go = new GameObject("ChatUpdater", typeof (IRCTimerBeh));
            }

            // Marked to survive scene loads, so chat keeps updating across scene changes.
            UnityEngine.Object.DontDestroyOnLoad(go);
            _timerBeh = go.GetComponent<IRCTimerBeh>();
            // Each ChatUpdater adds its own handler, so several instances update their clients on
            // the same object.
            _timerBeh.UpdateTime += Update;
        }
        
        private void Update(float deltaTime)
        {
            if (_chatClient != null)
            {
                _chatClient.Update(deltaTime);
            }
        }

    }
    public class IRCTimerBeh : MonoBehaviour
    {
        public event Action<float> UpdateTime;
        
        /// <summary>
        /// Raises UpdateTime once per frame with Time.deltaTime.
        /// </summary>
        private void Update()
        {
            UpdateTime(Time.deltaTime);
        }
    }    
}
