// Stand-in of the Steamworks API (Steamworks.NET), only the members the client calls. Steam is
// not running here: Init fails, the game has no add-ons and no purchase is ever authorized.
namespace Steamworks
{
	public static class SteamAPI
	{
		/// <summary>Fails: Steam is not running.</summary>
		public static bool Init()
		{
			return false;
		}

		/// <summary>Nothing is pending: Steam sends nothing.</summary>
		public static void RunCallbacks()
		{
		}

		public static void Shutdown()
		{
		}
	}

	public static class SteamApps
	{
		/// <summary>The game has no add-ons.</summary>
		public static int GetDLCCount()
		{
			return 0;
		}

		public static bool BGetDLCDataByIndex(int iDLC, out AppId_t pAppID, out bool pbAvailable, out string pchName, int cchNameBufferSize)
		{
			pAppID = new AppId_t(0);
			pbAvailable = false;
			pchName = string.Empty;
			return false;
		}

		/// <summary>No add-on is owned.</summary>
		public static bool BIsDlcInstalled(AppId_t appID)
		{
			return false;
		}
	}

	public static class SteamFriends
	{
		/// <summary>There is no overlay to open.</summary>
		public static void ActivateGameOverlayToStore(AppId_t nAppID, EOverlayToStoreFlag eFlag)
		{
		}
	}

	public enum EOverlayToStoreFlag
	{
		k_EOverlayToStoreFlag_None = 0
	}

	public struct AppId_t
	{
		public uint m_AppId;

		public AppId_t(uint value)
		{
			m_AppId = value;
		}
	}

	/// <summary>Steam's answer to a purchase the game's server started.</summary>
	public struct MicroTxnAuthorizationResponse_t
	{
		public uint m_unAppID;
		public ulong m_ulOrderID;
		public byte m_bAuthorized;
	}

	/// <summary>An add-on was installed.</summary>
	public struct DlcInstalled_t
	{
		public AppId_t m_nAppID;
	}
}
