using System;
using UnityEngine;
using ManagedSteam;
using ManagedSteam.CallbackStructures;
using ManagedSteam.Exceptions;
using ManagedSteam.SteamTypes;

/// <summary>
/// Keeps one Steam interface alive for the whole run. The static accessors return null, 0 or
/// LicenseNotValid when there is no instance; VkConnect uses SteamID as the viewer id.
/// </summary>
public class Steamworks : SingletonProtected<Steamworks>
{
	// These properties should be used for access to steamInterface etc.
	public static Steam Steam
	{
		get
		{
			if (Instance != null)
				return Instance.steamInterface;
			
			return null;
		}
	}
	
	public static UInt64 SteamID
	{
		get
		{
			if(Instance != null)
				return Instance.steamInterface.User.GetSteamID().AsUInt64;
			
			return 0;
		}
	}
	
	public static UserHasLicenseForAppResult SteamLicense
	{
		get
		{
			if(Instance != null)
				return Instance.hasLicense;
			
			return UserHasLicenseForAppResult.LicenseNotValid;
		}
	}
	
	private Steam steamInterface;
	
	// Set your Steam App ID here!
	private int steam_app_id = 0;
	
	private UserHasLicenseForAppResult hasLicense = UserHasLicenseForAppResult.LicenseNotValid;
	
	protected override void Awake ()
	{
		// A duplicate is disabled so FixedUpdate does nothing before its deferred Destroy.
		if (!CheckInstance())
		{
			enabled = false;
			return;
		}
		
		// If we're running on the wrong AppID via Steam, re-launch
		if (TryRestartAppIfNecessary((uint)steam_app_id))
		{
			// Returning here keeps Initialize from running in a process that is about to quit.
			UnityEngine.Application.Quit();
			return;
		}
		
		if (steamInterface == null)
		{
			steamInterface = TryGetSteam();
			
			if(steamInterface != null)
			{
				// Marks the object again on success; CheckInstance already did so.
				DontDestroyOnLoad(gameObject);
				
				steamInterface.ExceptionThrown += ExceptionThrown;
				steamInterface.Utils.SteamShutdown += SteamShutdown;
				
				// The license is checked once at startup and cached; later changes are not seen.
				hasLicense = steamInterface.User.UserHasLicenseForApp(steamInterface.User.GetSteamID(), steamInterface.AppID);
			}
			else
			{
				// On failure the object is destroyed. Base OnDestroy then sets isDestroyed, so the
				// static accessors fall back to their defaults.
				enabled = false;
				Destroy(gameObject);
			}
		}
	}
	
	private void ExceptionThrown (Exception e)
	{
		// This will give more details than just a generic Unity exception message
		Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace );
	}
	
	private void SteamShutdown (SteamShutdown value)
	{
		// When the user is closing the game or restarts the client, we need to shutdown
		// the native API by calling Application.Quit() (which then calls ReleaseManagedResources())
		UnityEngine.Application.Quit();
	}
	
	/// <summary>
	/// Callbacks run at the fixed physics rate rather than once per frame.
	/// </summary>
	private void FixedUpdate ()
	{
		if (steamInterface != null)
		{
			// Run callbacks for Steam API
			steamInterface.Update();
		}
	}
	
	protected override void OnDestroy ()
	{
		// Base cleanup runs first, so Instance is already cleared while Steam shuts down.
		base.OnDestroy ();
		
		if (steamInterface != null)
		{
			// In the editor the process survives play mode. Only managed resources are released so
			// that later play sessions can initialize again without an AlreadyLoadedException.
			if (Application.isEditor)
			{
				// This will release memory that was unmanaged (Steam API),
				// It will only release native data, the rest (managed code) is handled by the .NET Garbage Collector
				steamInterface.ReleaseManagedResources();
			}
			else
			{
				steamInterface.Shutdown();
			}
			
			steamInterface = null;
		}
	}
	
	/// <summary>
	/// Returns false when any of the listed exceptions is caught, and Awake then still tries
	/// TryGetSteam. Other exception types propagate.
	/// </summary>
	private bool TryRestartAppIfNecessary(uint app_id)
	{
		bool restart = false;
		try
		{
			restart = Steam.RestartAppIfNecessary(app_id);
		}
		catch (AlreadyLoadedException exc)
		{
			Debug.LogError("The native dll is already loaded, this should not happen if ReleaseManagedResources is used and Steam.Initialize() is only called once.", this );
			Debug.LogError(exc.Message, this);
		}
		catch (SteamInitializeFailedException exc)
		{
			Debug.LogError("Could not initialize the native Steamworks API. This is usually caused by a missing steam_appid.txt file or if the Steam client is not running.", this );
			Debug.LogError(exc.Message, this);
		}
		catch (SteamInterfaceInitializeFailedException exc)
		{
			Debug.LogError("Could not initialize the wanted versions of the Steamworks API. Make sure that you have the correct Steamworks SDK version. See the documentation for more info.", this );
			Debug.LogError(exc.Message, this);
		}
		catch (DllNotFoundException exc)
		{
			Debug.LogError("Could not load a dll file. Make sure that the steam_api.dll/libsteam_api.dylib file is placed at the correct location. See the documentation for more info.", this );
			Debug.LogError(exc.Message, this);
		}
		return restart;
	}

	/// <summary>
	/// Returns null on any listed failure; Awake then disables and destroys this object.
	/// </summary>
	private Steam TryGetSteam()
	{
		Steam steam = null;
		try
		{
			steam = Steam.Initialize();
		}
		catch (AlreadyLoadedException exc)
		{
			Debug.LogError("The native dll is already loaded, this should not happen if ReleaseManagedResources is used and Steam.Initialize() is only called once.", this );
			Debug.LogError(exc.Message, this);
		}
		catch (SteamInitializeFailedException exc)
		{
			Debug.LogError("Could not initialize the native Steamworks API. This is usually caused by a missing steam_appid.txt file or if the Steam client is not running.", this );
			Debug.LogError(exc.Message, this);
		}
		catch (SteamInterfaceInitializeFailedException exc)
		{
			Debug.LogError("Could not initialize the wanted versions of the Steamworks API. Make sure that you have the correct Steamworks SDK version. See the documentation for more info.", this );
			Debug.LogError(exc.Message, this);
		}
		catch (DllNotFoundException exc)
		{
			Debug.LogError("Could not load a dll file. Make sure that the steam_api.dll/libsteam_api.dylib file is placed at the correct location. See the documentation for more info.", this );
			Debug.LogError(exc.Message, this);
		}

		return steam;
	}

}
