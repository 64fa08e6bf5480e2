// Stand-in for ManagedSteam's value types, callback structures and exceptions that the game names.
using System;

namespace ManagedSteam.SteamTypes
{
	public struct SteamID
	{
		readonly ulong id;
		public SteamID(ulong id) { this.id = id; }
		public ulong AsUInt64 { get { return id; } }
	}

	public enum UserHasLicenseForAppResult { HasLicense = 0, DoesNotHaveLicense = 1, NoAuth = 2, LicenseNotValid = 3 }
}

namespace ManagedSteam.CallbackStructures
{
	// sent when the Steam client is shutting down
	public struct SteamShutdown { }
}

namespace ManagedSteam.Exceptions
{
	public class AlreadyLoadedException : Exception { public AlreadyLoadedException(string message) : base(message) { } }
	public class SteamInitializeFailedException : Exception { public SteamInitializeFailedException(string message) : base(message) { } }
	public class SteamInterfaceInitializeFailedException : Exception { public SteamInterfaceInitializeFailedException(string message) : base(message) { } }
}
