// Stand-in for ManagedSteam's Steam, User and Utils (a .NET wrapper of the Steamworks API). Steam is a sign-in
// service: here there is no Steam client; Initialize works, the signed-in user's Steam id is the host's setting
// Steam.settingSteamId, and the licence query always answers that the user has no licence for the app.
using System;
using ManagedSteam.CallbackStructures;
using ManagedSteam.SteamTypes;

namespace ManagedSteam
{
	public delegate void CallbackEvent<T>(T value);

	public class Steam
	{
		/// <summary>Host side (not ManagedSteam's): the Steam id of the signed-in user; a plain placeholder number by default.</summary>
		public static ulong settingSteamId = 76561190000000001UL;

		public event Action<Exception> ExceptionThrown;
		public readonly User User = new User();
		public readonly Utils Utils = new Utils();
		// the game is not started by a Steam client, so it runs under no app id (k_uAppIdInvalid)
		public readonly uint AppID = 0;

		Steam() { }

		public static Steam Initialize() { UnityEngine.Debug.Log("Steam: signed in as " + settingSteamId); return new Steam(); }

		// the real call relaunches the game through the Steam client when it was not started by it; there is none here
		public static bool RestartAppIfNecessary(uint appId) { return false; }

		// runs the pending Steam callbacks: nothing ever comes from the stand-in
		public void Update() { }
		public void Shutdown() { }
		public void ReleaseManagedResources() { }
	}

	public class User
	{
		public SteamID GetSteamID() { return new SteamID(Steam.settingSteamId); }

		// licence and payment checks stay in force: never granted
		public UserHasLicenseForAppResult UserHasLicenseForApp(SteamID steamID, uint appID)
		{
			UnityEngine.Debug.Log("Steam: UserHasLicenseForApp(" + steamID.AsUInt64 + ", " + appID + ") -> DoesNotHaveLicense");
			return UserHasLicenseForAppResult.DoesNotHaveLicense;
		}
	}

	public class Utils
	{
		public event CallbackEvent<SteamShutdown> SteamShutdown;
	}
}
