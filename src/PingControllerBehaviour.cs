/*
 * Measures HTTP response times to each configured server in rounds and reports averages that
 * changed. FixedUpdate waits for the scene and config, builds the address list once, and starts a
 * round at index 0. Each response stores a duration, or the maximum timeout on failure, and moves
 * on round-robin to the next address that still needs samples, with one request in flight at a
 * time. When every address has _attempts + 1 samples, the next FixedUpdate sends the results and
 * schedules the next round _delay seconds later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using ModelData;
using CydeRa;
using CydeRa.Http;
using UnityEngine;
using Lobby.GameServer;
using Lobby.Tools;

/// <summary>
/// Ping controller for monitoring servers availability in background
/// </summary>
public class PingControllerBehaviour : MonoBehaviour
{
  /// <summary>
  /// Samples for one address, collected during a round and cleared when sent.
  /// </summary>
  private class PingInfo
  {
    private readonly string _alias;
    private readonly string _address;
    private readonly List<int> _durations = new List<int>();

    public PingInfo(string alias, string address)
    {
      _alias = alias;
      _address = address;
    }

    public void AppendResult(int duration)
    {
      _durations.Add(duration);
    }

    /// <summary>
    /// Averages the samples without the single largest one. Example: 30, 50 and 400 give (480 -
    /// 400) / 2 = 40.
    /// </summary>
    private int GetAverageTime()
    {
      if (_durations.Count == 0)
        return 0;

      int max = 0;
      float sum = 0;
      foreach (int duration in _durations)
      {
        if(duration > max)
          max = duration;
        sum += duration;
      }

      return (int)((sum - max)/(_durations.Count - 1));
    }

    /// <summary>
    /// Reports only when the server already holds a value for this alias and it differs; the
    /// samples are cleared either way.
    /// </summary>
    public void Send(ActionManager actionManager)
    {
      int duration = GetAverageTime();
      if(actionManager.ModelData.LordInfo.PingResults.ContainsKey(_alias) && actionManager.ModelData.LordInfo.PingResults[_alias] != duration)
        actionManager.RefreshPingResultsRequest(_alias, duration);
      _durations.Clear();
    }

    public string Alias { get { return _alias; } }
    public string Address { get { return _address; } }
    public int Count { get { return _durations.Count; } }
  }

  private IHttp _http;
  private int _delay;
  private int _attempts;
  private int _maxTimeout;
  private float _nextAttempt;
  private bool _sendResults;

  private List<PingInfo> _pings = new List<PingInfo>();
  /// <summary>
  /// -1 means no round is running.
  /// </summary>
  private int _activePingIndex = -1;

  private void TryInit(ModelData.PingInfo data)
  {
    // Only the first call builds the client and the list, so config changes later are not picked
    // up.
    if (_http != null)
      return;
    
    _http = new HttpClient(data.MaxTimeOut);

    foreach (KeyValuePair<string, string> pair in data.addresses)
      _pings.Add(new PingInfo(pair.Key, pair.Value));
    
    _delay = data.Frequency;
    _attempts = data.TryCount;
    _maxTimeout = data.MaxTimeOut;
  }

  private void Ping()
  {
    _http.Get(_pings[_activePingIndex].Address, 0, OnHttpResponse);
  }

  private void OnHttpResponse(HttpResponseArgs response)
  {
    if (_activePingIndex < 0 ||
      _activePingIndex >= _pings.Count)
    {
      return;
    }

    var info = _pings[_activePingIndex];
    if (response.Status == WebExceptionStatus.Success)
    {
      CLI.Info("Ping Success: \"{0}\" ({1}). {2}", info.Address, info.Alias, response.Duration);
      info.AppendResult(response.Duration);
    }
    else
    {
      CLI.Info("Ping Failed: \"{0}\" ({1}). {2} ({3})", info.Address, info.Alias, response.Message, response.Status);
      // A failed ping counts as the maximum timeout, which raises the average.
      info.AppendResult(_maxTimeout);
    }

    // Checks the other addresses first and the active one last. Example with 3 addresses and
    // active index 1: it checks 2, then 0, then 1. If none needs samples, next ends on the active
    // one and the round is finished.
    int next = 0;
    for (int i = 0; i < _pings.Count; ++i)
    {
      next = (i + _activePingIndex + 1) % _pings.Count;
      if (_pings[next].Count < _attempts + 1)
        break;
    }

    if (_pings[next].Count < _attempts + 1)
    {
      _activePingIndex = next;
      Ping();
    }
    else
      _sendResults = true;
  }

  private void FixedUpdate()
  {
    if (!Accessor.IsSceneLoaded ||
      Accessor.ActionManager.ConfigData == null ||
      Accessor.ActionManager.ConfigData.PingInfo.addresses.Count == 0)
    {
      return;
    }

    TryInit(Accessor.ActionManager.ConfigData.PingInfo);

    if (_pings.Count == 0)
      return;

    if (_sendResults)
    {
      foreach (var info in _pings)
        info.Send(Accessor.ActionManager);
      _sendResults = false;
      _activePingIndex = -1;
      _nextAttempt = Time.time + _delay;
    }

    // _nextAttempt starts at 0, so the first round begins as soon as the config is ready.
    if (_activePingIndex < 0 && _nextAttempt < Time.time)
    {
      _activePingIndex = 0;
      Ping();
    }
  }
}
