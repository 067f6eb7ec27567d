/*
 * Wraps the Steamworks API. It starts the API on construction, turns Steam's purchase and add-on
 * callbacks into plain events, and answers add-on and store queries. Every Steam call is guarded
 * by IsRunning, so without Steam the queries give empty or false results and the store does
 * nothing. Steam delivers its callbacks only during RunCallbacks, so that must be called regularly
 * for PurchaseAnswered and DlcInstalled to fire.
 */
using System;
using System.Collections.Generic;
using CydeRa;

namespace Steamworks
{
    /// <summary>
    /// The client's way to Steam: whether it runs, its purchase answers, the game's add-ons and
    /// the store overlay.
    /// </summary>
    public class SteamInterface
    {
        private readonly Callback<MicroTxnAuthorizationResponse_t> _purchaseCallback;
        private readonly Callback<DlcInstalled_t> _dlcCallback;

        public SteamInterface()
        {
            IsRunning = SteamAPI.Init();
            if (!IsRunning)
                CLI.Warning("Steam is not running: no Steam purchases and add-ons.");
            // Registered even when Init failed; Shutdown unregisters both.
            _purchaseCallback = Callback<MicroTxnAuthorizationResponse_t>.Create(OnPurchaseAnswer);
            _dlcCallback = Callback<DlcInstalled_t>.Create(OnDlcInstalled);
        }

        /// <summary>
        /// Steam's answer to a purchase: order id, whether the player paid.
        /// </summary>
        public event Action<ulong, bool> PurchaseAnswered;

        /// <summary>
        /// An add-on (its app id) was installed.
        /// </summary>
        public event Action<uint> DlcInstalled;

        public bool IsRunning { get; private set; }

        /// <summary>
        /// The app ids of the game's add-ons.
        /// </summary>
        public List<uint> GetDlcs()
        {
            var dlcs = new List<uint>();
            int count = IsRunning ? SteamApps.GetDLCCount() : 0;
            for (int i = 0; i < count; i++)
            {
                AppId_t appId;
                bool available;
                string name;
                // Entries Steam cannot read are skipped, so the list can be shorter than the
                // count. 128 is the size of the name buffer, and the name itself is not used.
                if (SteamApps.BGetDLCDataByIndex(i, out appId, out available, out name, 128))
                    dlcs.Add(appId.m_AppId);
            }
            return dlcs;
        }

        public bool IsDlcInstalled(uint appId)
        {
            return IsRunning && SteamApps.BIsDlcInstalled(new AppId_t(appId));
        }

        public void OpenStore(uint appId)
        {
            if (IsRunning)
                SteamFriends.ActivateGameOverlayToStore(new AppId_t(appId), EOverlayToStoreFlag.k_EOverlayToStoreFlag_None);
        }

        public void RunCallbacks()
        {
            if (IsRunning)
                SteamAPI.RunCallbacks();
        }

        public void Shutdown()
        {
            _purchaseCallback.Unregister();
            _dlcCallback.Unregister();
            if (IsRunning)
                SteamAPI.Shutdown();
            // Afterwards queries return nothing and RunCallbacks does nothing.
            IsRunning = false;
        }

        private void OnPurchaseAnswer(MicroTxnAuthorizationResponse_t answer)
        {
            CLI.Debug("Steam purchase {0}: authorized={1}", answer.m_ulOrderID, answer.m_bAuthorized);
            if (PurchaseAnswered != null)
                PurchaseAnswered(answer.m_ulOrderID, answer.m_bAuthorized != 0);
        }

        private void OnDlcInstalled(DlcInstalled_t dlc)
        {
            if (DlcInstalled != null)
                DlcInstalled(dlc.m_nAppID.m_AppId);
        }
    }
}
