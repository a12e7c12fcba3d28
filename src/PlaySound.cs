/*
 * Plays the game's audio sources through a static instance set in Awake. Effect methods call Play
 * only when MyAudioSettings.soundEffects is 1, while the plane, fly and background sources are
 * muted or unmuted by the Check methods instead; Start runs these once, so a later toggle takes
 * effect on them only when a Check runs again.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {

	public static PlaySound instance;

	public AudioSource buttonSound, followRouteSound, increaseSpeedSound, failedSound, welldoneSound,
	starSound, passThroughSound, completeSound, planeSound, flySound, bgMusic;

	void Awake () {
		instance = this;
	}

	// Use this for initialization
	void Start () {
		PlaneSoundCheck();
		flySoundCheck();
		BgMusicCheck();
	}

	void play(AudioSource sound)
	{
		if(MyAudioSettings.soundEffects == 1)
		{
			sound.Play();
		}
	}

	public void PlayButtonSound() { play(buttonSound); }
	public void PlayFollowRouteSound() { play(followRouteSound); }
	public void PlayIncreaseSpeedSound() { play(increaseSpeedSound); }
	public void PlayFailedSound() { play(failedSound); }
	public void PlayWelldoneSound() { play(welldoneSound); }
	public void PlayStarSound() { play(starSound); }
	public void PlayPassThroughSound() { play(passThroughSound); }
	public void PlayCompleteSound() { play(completeSound); }

	public void PlaneSoundCheck()
	{
		planeSound.mute = MyAudioSettings.soundEffects == 0;
	}

	public void flySoundCheck()
	{
		flySound.mute = MyAudioSettings.soundEffects == 0;
	}

	public void BgMusicCheck()
	{
		bgMusic.mute = MyAudioSettings.background == 0;
	}

	public void flySound_Pause()
	{
		// Mutes regardless of settings; flySoundCheck puts the setting back.
		flySound.mute = true;
	}
}
