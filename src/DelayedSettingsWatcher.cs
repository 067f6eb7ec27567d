/*
 * Defers window and fullscreen housekeeping so that it runs one frame after it is requested. The
 * static flags are shared between the static entry points and the single Update loop.
 * ApplyDelayedSettings and SilentUnityFullScreenChange both set _skipFrame, so the next Update
 * only clears it. The Update after that either runs the whole PerformanceController apply
 * sequence, or spots a fullscreen toggle made outside SilentUnityFullScreenChange and, while the
 * window has focus, checks for a resize.
 */
using Lobby.UI;
using CydeRa;
using Render;
using UnityEngine;

public class DelayedSettingsWatcher : MonoBehaviour
{
    private static bool _needApply;
    /// <summary>
    /// Last known fullscreen state; Update compares it with Screen.fullScreen to detect a toggle
    /// made by hotkeys.
    /// </summary>
    private static bool _fullScreen;
    private static bool _skipFrame;

    private bool _focus = true;

    public static void SilentUnityFullScreenChange(bool fullScreen)
    {
        CLI.Debug(@"Changing fullscreen mode to '{0}'(was '{1}') without saving settings...", fullScreen, Screen.fullScreen);
        // Stored before Screen.fullScreen is set, so Update sees no mismatch and does not call
        // UpdateCastleFullScreen for this change.
        _fullScreen = fullScreen;
        Screen.fullScreen = fullScreen;
        _skipFrame = true;
    }

    public static void ApplyDelayedSettings()
    {
        // The next Update only clears _skipFrame; the apply sequence runs on the Update after it.
        _skipFrame = _needApply = true;
    }

    private void OnApplicationFocus(bool focus)
    {
        _focus = focus;

        if (focus && Screen.fullScreen && PerformanceController.FullScreenCastle)
            PerformanceController.ClipCursorForFullScreen();
    }

    private void Start()
    {
        _fullScreen = Screen.fullScreen;
        _skipFrame = true;
    }

    private void Update()
    {
        if (_skipFrame)
        {
            _skipFrame = false;
            return;
        }

        if (_needApply)
        {
            CLI.Debug("Applying delayed settings...");

            _needApply = false;

            PerformanceController.CheckResolutionChanged();
            PerformanceController.ClipCursorForFullScreen();
            PerformanceController.MakeWindowResizeble();
            PerformanceController.SetWindowMoveMode(false);
            PerformanceController.RestoreWindowState();

            CLI.Debug("Applying delayed settings...Ok");
        }
        else
        {
            if (_fullScreen != Screen.fullScreen)
            {
                CLI.Debug("Fullscreen mode was changed to '{0}'(was '{1}') via hot keys.", Screen.fullScreen, _fullScreen);
                _fullScreen = Screen.fullScreen;
                PerformanceController.UpdateCastleFullScreen();
            }

            // The resize check is skipped while the window is unfocused; OnApplicationFocus keeps
            // _focus current.
            if (_focus)
                PerformanceController.CheckForWindowResize();
        }
    }
}
