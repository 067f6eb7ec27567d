using System;

namespace ViewModel
{
    /// <summary>
    /// Plays the scene scripts (cut scenes, tutorial steps) by name.
    /// </summary>
    public interface IUScriptProvider
    {
        /// <summary>
        /// Plays a script; the callback runs when it ends.
        /// </summary>
        void Play(string scriptName, Action callback);

        void Pause(string scriptName);

        void Resume(string scriptName);

        void Stop(string scriptName);
    }
}
