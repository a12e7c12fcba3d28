/*
 * Holds the background and sound-effect switches, loaded from PlayerPrefs with default 1, and
 * toggles and saves each.
 */
using UnityEngine;

public class MyAudioSettings {

	public static int background = PlayerPrefs.GetInt("background", 1);
	public static int soundEffects = PlayerPrefs.GetInt("soundEffects", 1);

	public static int ToggleSaveBackgroundSoundSettings()
	{
		// Maps 1 to 0 and 0 to 1; a stored 2 would give -1.
		background = 1 - background;
		PlayerPrefs.SetInt("background", background);
		return background;
	}

	public static int ToggleSaveSoundEffectsSettings()
	{
		soundEffects = 1 - soundEffects;
		PlayerPrefs.SetInt("soundEffects", soundEffects);
		return soundEffects;
	}
}
