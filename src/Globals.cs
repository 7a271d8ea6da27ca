using UnityEngine;

/// <summary>
/// Game-wide values and settings kept across scene loads.
/// </summary>
public class Globals {
	
	/// <summary>
	/// The helicopter's cruise height.
	/// </summary>
	public const float HELICOPTER_Y = 50.0f;
	/// <summary>
	/// The distance at which enemies notice the helicopter.
	/// </summary>
	public const float ALERT_RANGE = 300.0f;
	
	public static int levelUnlocked = 1;
	public static string FAILED_MISSION;
	
	protected static bool mute = false;
	
	public static bool getMute() {
		return mute;
	}
	
	/// <summary>
	/// Also silences or restores the sound that is already playing.
	/// </summary>
	public static void setMute(bool value) {
		mute = value;
		AudioListener.volume = getVolume();
	}
	
	public static float getVolume() {
		return mute ? 0.0f : 1.0f;
	}
}
