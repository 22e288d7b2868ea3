/*
 * Plays the game's sound effects from AudioSources assigned in the Inspector, picked by an
 * AudioType value. The last instance to wake becomes the static one that GetInstance returns.
 * PlaySound skips a sound that is already playing, except Whistle_Shoot, which restarts on every
 * call, and it plays nothing while the SFX setting is off. StopAllSounds stops only the looping
 * crowd sound.
 */
using UnityEngine;

public class FootballAudioControl : MonoBehaviour {

	static private FootballAudioControl instance;

	public AudioSource Button_Menu;
	public AudioSource Button_Back;

	public AudioSource Acclaim_Regretful;
	public AudioSource Acclaim_Audience;
	public AudioSource Acclaim_GetGoal;
	public AudioSource Acclaim_WinGame;

	public AudioSource Ball_Shoot;
	public AudioSource Ball_Touch;

	public AudioSource Whistle_Long;
	public AudioSource Whistle_Shoot;
	
	void Awake ()
	{
		instance = this;
		// The crowd sound keeps looping until StopAllSounds stops it.
		Acclaim_Audience.loop = true;
	}
	
	static public FootballAudioControl GetInstance ()
	{
		return instance;
	}

	public void PlaySound (AudioType soundType)
	{
		// These two are always set together. An unhandled type leaves both unset, so nothing
		// plays.
		bool bStart = false;
		AudioSource sourceNeedPlay = null;
		switch (soundType) 
		{
		case AudioType.Acclaim_Audience:
			if (!Acclaim_Audience.isPlaying) 
			{
				bStart = true;
				sourceNeedPlay = Acclaim_Audience;
			}
			break;
		case AudioType.Button_Menu:
			if (!Button_Menu.isPlaying)
			{
				bStart = true;
				sourceNeedPlay = Button_Menu;
			}
			break;
		case AudioType.Button_Back:
			if (!Button_Back.isPlaying)
			{
				bStart = true;
				sourceNeedPlay = Button_Back;
			}
			break;
		case AudioType.Acclaim_Regretful:
			if (!Acclaim_Regretful.isPlaying)
			{
				bStart = true;
				sourceNeedPlay = Acclaim_Regretful;
			}
			break;
		case AudioType.Acclaim_GetGoal:
			if (!Acclaim_GetGoal.isPlaying)
			{
				bStart = true;
				sourceNeedPlay = Acclaim_GetGoal;
			}
			break;
		case AudioType.Acclaim_WinGame:
			if (!Acclaim_WinGame.isPlaying)
			{
				bStart = true;
				sourceNeedPlay = Acclaim_WinGame;
			}
			break;
		case AudioType.Ball_Shoot:
			if (!Ball_Shoot.isPlaying)
			{
				bStart = true;
				sourceNeedPlay = Ball_Shoot;
			}
			break;
		case AudioType.Ball_Touch:
			if (!Ball_Touch.isPlaying)
			{
				bStart = true;
				sourceNeedPlay = Ball_Touch;
			}
			break;
		case AudioType.Whistle_Long:
			if (!Whistle_Long.isPlaying)
			{
				bStart = true;
				sourceNeedPlay = Whistle_Long;
			}
			break;
		case AudioType.Whistle_Shoot:
			// There is no isPlaying check here, so Play restarts the whistle from its beginning.
			bStart = true;
			sourceNeedPlay = Whistle_Shoot;
			break;
		default:
			break;
		}
		// The setting is read on every call, so turning SFX off takes effect at once for new
		// sounds.
		if (bStart && sourceNeedPlay != null && GameData.ReadSettingSFX())
		{
			sourceNeedPlay.Play();
		}
	}

	/// <summary>
	/// One-shot effects are left to finish on their own.
	/// </summary>
	public void StopAllSounds ()
	{
		if (Acclaim_Audience.isPlaying)
		{
			Acclaim_Audience.Stop();
		}
	}
}
