using ManagedSteam.SteamTypes;
using UnityEngine;
using Xunit;

public class SteamTests
{
	[Fact]
	public void SteamworksSignsInAndItsLicenceQueryIsRefused()
	{
		Game.Start();
		Assert.Equal(ManagedSteam.Steam.settingSteamId, Steamworks.SteamID);
		Assert.Equal(UserHasLicenseForAppResult.DoesNotHaveLicense, Steamworks.SteamLicense);
		Assert.Equal("steam", BaseLogic.game_mode);
		Assert.Equal(ManagedSteam.Steam.settingSteamId.ToString(), BaseLogic.viewer_id);
	}
}
