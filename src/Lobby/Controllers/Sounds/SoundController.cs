/*
 * Plays the lobby music as a sound chain from the player's fraction folder, and stopping destroys
 * that chain.
 */
using Unity.Components.SoundsManager;
using Unity.Components.SoundsManager.Chains;
using UnityEngine;
using CastleTypes;

namespace Lobby.Controllers.Sounds
{
  public class SoundController
  {
    private SoundsChain _mainFlow;
    private PlayerFraction _fraction;

    public SoundController(PlayerFraction fraction)
    {
      _fraction = fraction;
    }

    public void StartMainMusicFlow()
    {
      // Fractions other than A and B get an empty folder name.
      string soundFolder = _fraction == PlayerFraction.FractionA ? Sound.Config.MusicFlowFolderA : _fraction == PlayerFraction.FractionB ? Sound.Config.MusicFlowFolderB : string.Empty;
      _mainFlow = Sound.PlayChain(soundFolder, Sound.Config.TracksCrossLength, Sound.Config.TracksPauseLength);
    }

    public void StopMainMusicFlow()
    {
      if (_mainFlow != null)
        _mainFlow.Destroy();
    }
  }
}
