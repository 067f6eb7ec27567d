/*
 * Plays a named UI script in place of the game screen. Play sets the screen's script-playing flag,
 * stores the script name and callback, and optionally fades the screen out before hiding it and
 * handing the script to the provider. While the script runs, any key release on the stage asks the
 * provider to stop it. When the provider calls FadeIn on completion, the screen is shown and faded
 * in, and then the stored callback runs. Nothing plays until AssignScriptProvider has supplied a
 * provider.
 */
namespace FlashView.Screens
{
    using System;
    using Flash;
    using FlashView.Events;
    using Animations;
    using ViewModel;

    internal class ScriptPlayer
    {
        #region Constants

        /// <summary>
        /// Used both for the fade-out before the script and for the fade-in after it.
        /// </summary>
        private const float FADE_DURATION = 0.3f;

        #endregion

        #region Instance Fields

        private IUScriptProvider _uiScriptProvider;
        private GameScreen _gameScreen;
        private string _currentScript;
        private Action _currentScriptAction;

        #endregion

        public ScriptPlayer(GameScreen gameScreen)
        {
            _gameScreen = gameScreen;
        }

        public void AssignScriptProvider(IUScriptProvider uiScriptProvider)
        {
            _uiScriptProvider = uiScriptProvider;
        }

        public void Play(string scriptName, bool useFadeOut)
        {
            Play(scriptName, useFadeOut, null);
        }

        public void Play(string scriptName, bool useFadeOut, Action callBack)
        {
            // With no provider the call does nothing: the flag is not set and the callback is
            // never run.
            if (_uiScriptProvider == null) return;

            _gameScreen.IsScriptPlaying = true;
            // Stored so StopScriptEvent can name the script to stop and FadeIn can run the
            // callback later; a second Play before the first ends overwrites both.
            _currentScript = scriptName;
            _currentScriptAction = callBack;

            if (useFadeOut)
            {
                // The private overload runs only once the fade-out completes, so the screen is
                // hidden after it has faded.
                GeneralAnimations.FadeOut(_gameScreen, FADE_DURATION, (gs) => Play(scriptName));
            }
            else
            {
                Play(scriptName);
            }
        }

        private void Play(string scriptName)
        {
            _gameScreen.Visible = false;

            // The key handler stays attached only while the script runs; FadeIn, the provider's
            // completion callback, removes it.
            _gameScreen.Stage.GetEvent += StopScriptEvent;
            _uiScriptProvider.Play(scriptName, FadeIn);
        }

        private void FadeIn()
        {
            // The flag is cleared and the key handler removed before the fade-in starts, so a key
            // pressed during the fade no longer reaches the provider.
            _gameScreen.IsScriptPlaying = false;
            _gameScreen.Stage.GetEvent -= StopScriptEvent;
            _gameScreen.Visible = true;

            GeneralAnimations.FadeIn(_gameScreen, FADE_DURATION, (gs) =>
            {
                // The callback runs only after the fade-in has finished, and after Clear drops
                // it.
                Action action = _currentScriptAction;
                Clear();
                if (action != null) action();
            });
        }

        private void Clear()
        {
            _currentScript = string.Empty;
            _currentScriptAction = null;
        }

        private void StopScriptEvent(object sender, Event e)
        {
            // Only key releases count, and any key release stops the current script.
            if (e.UnityEvent.type == UnityEngine.EventType.KeyUp)
                _uiScriptProvider.Stop(_currentScript);
        }
    }
}
