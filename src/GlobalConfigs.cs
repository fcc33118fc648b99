/*
 * Keeps player settings in static fields backed by PlayerPrefs: camera rotation tuning and the
 * music and sound volumes. Init reads each rotation value with a default. Each setter writes the
 * cache and PlayerPrefs together, so getters never touch storage. Volumes have a main UI context
 * and a battle context. EnterMainUI and LeaveMainUI reload the cached pair from the matching keys,
 * and the setters choose their key from Status.InBattle.
 */
using UnityEngine;

public class GlobalConfigs
{
	public static bool isInReview = false;
	
	static float rotateSpeedX;
	static float rotateSpeedY;	
	static float rotateThreshold;
	static float rotateLowSpeed;	
	static float rotateLowRatio;
	static float rotateHighSpeed;	
	static float rotateHighRatio;
	static float rotateHighTime;
	static float rotateGamepad;
	
	public static bool isPad = false;

	/// <summary>
	/// UserName and Password read PlayerPrefs on every access and return an empty string when the
	/// key is unset.
	/// </summary>
	public static string UserName 
	{
		get{ return PlayerPrefs.GetString("UserName", string.Empty); }
		set{ PlayerPrefs.SetString("UserName", value); }
	}
	
	public static string Password
	{
		get { return PlayerPrefs.GetString("Password", string.Empty); }
		set { PlayerPrefs.SetString("Password", value); }
	}	
	
	/// <summary>
	/// Removes only the rotation keys and reloads their defaults; the user name, password and
	/// volume keys stay.
	/// </summary>
	public static void DeleteAll()
	{	
		DeleteConfigs();
	}

	public static void DeleteConfigs()
	{
		PlayerPrefs.DeleteKey("RotateSpeedX");
		PlayerPrefs.DeleteKey("RotateSpeedY");
		PlayerPrefs.DeleteKey("RotateThreshold");
		PlayerPrefs.DeleteKey("RotateLowSpeed");
		PlayerPrefs.DeleteKey("RotateLowRatio");
		PlayerPrefs.DeleteKey("RotateHighSpeed");
		PlayerPrefs.DeleteKey("RotateHighRatio");
		PlayerPrefs.DeleteKey("RotateHighTime");
		PlayerPrefs.DeleteKey("RotateGamepad");	
		
		Init();
	}
	
	/// <summary>
	/// isPad must be set before this runs, because it picks the speed defaults: 20 and 17.5 on a
	/// pad, 40 and 35 otherwise. Stored values override every default.
	/// </summary>
	public static void Init()
	{
		float defaultValue = isPad ? 20 : 40;
		rotateSpeedX = PlayerPrefs.GetFloat("RotateSpeedX", defaultValue);

	    defaultValue = isPad ? 17.5f : 35;	
		rotateSpeedY = PlayerPrefs.GetFloat("RotateSpeedY", defaultValue);
		
		rotateThreshold = PlayerPrefs.GetFloat("RotateThreshold", 5);
		rotateLowSpeed = PlayerPrefs.GetFloat("RotateLowSpeed", 0);	
		rotateLowRatio = PlayerPrefs.GetFloat("RotateLowRatio", 1);
		rotateHighSpeed = PlayerPrefs.GetFloat("RotateHighSpeed", 0);	
		rotateHighRatio = PlayerPrefs.GetFloat("RotateHighRatio", 3);
		rotateHighTime = PlayerPrefs.GetFloat("RotateHighTime", 1);

		rotateGamepad = PlayerPrefs.GetFloat("RotateGamepad", 144f);				
	}
	
	public static float RotateSpeedX
	{
		get { return rotateSpeedX; }
		// The assignment inside the call updates the cache with the same value that is stored;
		// every rotation setter follows this pattern.
		set { PlayerPrefs.SetFloat("RotateSpeedX", rotateSpeedX = value); }
	}
	
	public static float RotateSpeedY
	{
		get { return rotateSpeedY; }
		set { PlayerPrefs.SetFloat("RotateSpeedY", rotateSpeedY = value); }
	}

	public static float RotateThreshold
	{
		get { return rotateThreshold; }
		set { PlayerPrefs.SetFloat("RotateThreshold", rotateThreshold = value); }
	}
	
	public static float RotateLowSpeed
	{
		get { return rotateLowSpeed; }
		set { PlayerPrefs.SetFloat("RotateLowSpeed", rotateLowSpeed = value); }
	}
	
	public static float RotateLowRatio
	{
		get { return rotateLowRatio; }
		set { PlayerPrefs.SetFloat("RotateLowRatio", rotateLowRatio = value); }
	}
	
	public static float RotateHighSpeed
	{
		get { return rotateHighSpeed; }
		set { PlayerPrefs.SetFloat("RotateHighSpeed", rotateHighSpeed = value); }
	}
	
	public static float RotateHighRatio
	{
		get { return rotateHighRatio; }
		set { PlayerPrefs.SetFloat("RotateHighRatio", rotateHighRatio = value); }
	}
	
	public static float RotateHighTime
	{
		get { return rotateHighTime; }

		set { PlayerPrefs.SetFloat("RotateHighTime", rotateHighTime = value); }
	}

	
	public static float RotateGamePad
	{
		get { return rotateGamepad; }
		
		set { PlayerPrefs.SetFloat("RotateGamepad", rotateGamepad = value); }
	}
	
	/// <summary>
	/// Both volumes start at 1 and afterwards hold whatever the last EnterMainUI or LeaveMainUI
	/// call loaded.
	/// </summary>
	static float musicVolume = 1.00f;
	static float audioVolume = 1.00f;
	public static void EnterMainUI()
	{
		musicVolume = PlayerPrefs.GetFloat("Music", 1.00f);
		// Outside battle, the sound volume comes from NGUITools.soundVolume rather than from a key
		// in this class.
		audioVolume = NGUITools.soundVolume;
	}
	
	public static void LeaveMainUI()
	{
		musicVolume = PlayerPrefs.GetFloat("MusicInBattle", 1.00f);
		audioVolume = PlayerPrefs.GetFloat("AudioInBattle", 1.00f);
	}
	
	public static float Music
	{
		get { return musicVolume; }
		set
		{ 
			// Writes to the key of the current context, then sets AudioManager.MusicVolume as well
			// as the cache.
			PlayerPrefs.SetFloat(Status.InBattle ? "MusicInBattle" : "Music", value);
			AudioManager.MusicVolume = musicVolume = value;
		}
	}
	
	public static float Audio
	{
		get { return audioVolume; }
		set 
		{ 
			audioVolume = value;
			// In battle the value is stored under AudioInBattle; outside battle it goes to
			// NGUITools.soundVolume, which EnterMainUI reads back.
			if (Status.InBattle)
				PlayerPrefs.SetFloat("AudioInBattle", value);
			else
				NGUITools.soundVolume = value;
		}
	}
}
