using UnityEngine;

/// <summary>
/// Plays the game's music and sound effects. Music plays on musicSource, looping, one track at a
/// time; effects play over it on effectSource. Instance is the sound manager of the loaded scene.
/// </summary>
public class SoundManger : MonoBehaviour
{
	public static SoundManger Instance;

	public AudioSource musicSource;
	public AudioSource effectSource;

	[Header("Music")]
	public AudioClip mainMenuMusic;
	public AudioClip raceModeMusic;
	public AudioClip gamePlayMusic;
	public AudioClip clubMusic;

	[Header("Effects")]
	public AudioClip btnClick;
	public AudioClip btnModeClick;
	public AudioClip playerHited;

	void Awake()
	{
		Instance = this;
	}

	public void MainMenuSound()
	{
		PlayMusic(mainMenuMusic);
	}

	public void RaceModeSoundplay()
	{
		PlayMusic(raceModeMusic);
	}

	public void GamePlay()
	{
		PlayMusic(gamePlayMusic);
	}

	public void ClubePlay()
	{
		PlayMusic(clubMusic);
	}

	public void BtnClickSound()
	{
		PlayEffect(btnClick);
	}

	public void BtnModeClickSound()
	{
		PlayEffect(btnModeClick);
	}

	public void PlayerHitedSound()
	{
		PlayEffect(playerHited);
	}

	/// <summary>
	/// Switches the music to clip. The track already playing is left running, so asking twice does
	/// not restart it.
	/// </summary>
	void PlayMusic(AudioClip clip)
	{
		if (musicSource == null || clip == null)
			return;
		if (musicSource.clip == clip && musicSource.isPlaying)
			return;
		musicSource.clip = clip;
		musicSource.loop = true;
		musicSource.Play();
	}

	void PlayEffect(AudioClip clip)
	{
		if (effectSource != null && clip != null)
			effectSource.PlayOneShot(clip);
	}
}
