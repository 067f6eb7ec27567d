using CydeRa;
using ModelData.Influence2Logic;
using ViewControllers.Controllers.MarketingEventsHandler;

namespace Steamworks
{
    /// <summary>
    /// Tells the server which of the game's Steam add-ons the player owns, now and when one is
    /// installed, and opens the add-on's store page.
    /// </summary>
    public class SteamDLCController : ISteamDLC
    {
        private readonly SteamInterface _steam;
        private readonly IAccountInfluence _influence;

        public SteamDLCController(SteamInterface steamInterface, IAccountInfluence influence)
        {
            _steam = steamInterface;
            _influence = influence;
            _steam.DlcInstalled += OnDlcInstalled;
            foreach (uint dlc in _steam.GetDlcs())
            {
                if (_steam.IsDlcInstalled(dlc))
                    OnDlcInstalled(dlc);
            }
        }

        public void OpenDLC()
        {
            foreach (uint dlc in _steam.GetDlcs())
            {
                _steam.OpenStore(dlc);
                return;
            }
            CLI.Warning("No Steam add-on to open.");
        }

        private void OnDlcInstalled(uint dlc)
        {
            CLI.Debug("Steam add-on {0} owned", dlc);
            _influence.UpdateSteamDLC(dlc.ToString());
        }
    }
}
