/*
 * Sends periodic traffic to the game server from Unity's frame loop, through the ActionManager
 * reached via Accessor. Update runs two separate timers. One sends a keepalive, or a touch when
 * the connection is lost, each time the configured KEEPALIVE_TIMEOUT passes. The other sends a
 * touch every five seconds while the manager is synchronized. FixedUpdate moves the manager's
 * clock forward once model data exists.
 */
using Lobby.GameServer;
using Lobby.Tools;
using UnityEngine;

/// <summary>
/// Controller of timers activity
/// </summary>
public class KeepALiveControllerBehaviour : MonoBehaviour
{
    private const float _touchUpdateDelta = 5.0f;
    private float _keepALiveUpdateTime = 0.0f;
    private int _keepAliveCounter = 0;
    private float _touchUpdateTime = 0.0f;

    private void Update()
    {
        // Time keeps adding up while the manager or its config is missing, so the first frame both
        // are present, a total already past the timeout sends a keepalive at once.
        _keepALiveUpdateTime += Time.deltaTime;

        if (Accessor.ActionManager == null)
        {
            CydeRa.CLI.Warning("Keepalive update function called, but ActionManager is not available via Accessor.");
        }
        else if (Accessor.ActionManager.ConfigData != null &&
            _keepALiveUpdateTime > Accessor.ActionManager.ConfigData.KEEPALIVE_TIMEOUT)
        {
            _keepALiveUpdateTime = 0.0f;
            OnKeepALive();
            // The count goes up after the request, so the first keepalive sends 0, the next sends
            // 1, and so on.
            ++_keepAliveCounter;
        }

        _touchUpdateTime += Time.deltaTime;
        if (_touchUpdateTime > _touchUpdateDelta)
        {
            // Both timers go back to zero instead of dropping by the interval, so any overshoot is
            // lost and intervals run slightly longer than set.
            _touchUpdateTime = 0.0f;
            OnTouch();
        }
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime gives the fixed timestep, so the manager's clock
        // moves in fixed steps.
        UpdateTime();
    }

    private void UpdateTime()
    {
        ActionManager actionManager = Accessor.ActionManager;
        if (actionManager != null && actionManager.ModelData != null)
        {
            actionManager.UpdateTime(Time.deltaTime);
        }
    }

    private void OnKeepALive()
    {
        ActionManager actionManager = Accessor.ActionManager;
        if (actionManager != null)
        {
            bool isConnecionLost = actionManager.IsConnectionLost;
			
            if (isConnecionLost)
            {
                actionManager.TouchRequest();
            }
            else
            {
                actionManager.KeepaliveRequest(Native.NativeCode.IsWindowActiveNative(), Flash.UniFlashPlayer.IsDeviceActive, _keepAliveCounter);
            }
        }
    }

    private void OnTouch()
    {
        ActionManager actionManager = Accessor.ActionManager;
        if (actionManager != null && actionManager.SynchState == SynchronizationState.SYNCHRONIZED)
        {
            actionManager.TouchRequest();
        }
    }
}
