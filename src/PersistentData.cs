using UnityEngine;

/// <summary>
/// The one object that lives across scenes: game mode, versus scores, sound and sign-in, and the
/// music.
/// </summary>
public class PersistentData : MonoBehaviour {
	public enum GameMode { SinglePlayer, Versus }
	public enum Player { Player1, Player2 }

	public static PersistentData Instance;

	public GameMode mode;
	public Player ActivePlayer;
	public int Player1Score;
	public int Player2Score;
	public bool SoundOn = true;
	public bool LoggedIn;

	[SerializeField]
	private AudioClip MenuMusic;
	[SerializeField]
	private AudioClip InGameMusic;
	[SerializeField]
	private AudioClip GameOverMusic;

	void Awake() {
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start() {
		Social.localUser.Authenticate(success => LoggedIn = success);
		PlayMenuMusic();
	}

	public void PlayMenuMusic() {
		Play(MenuMusic);
	}

	public void PlayInGameMusic() {
		Play(InGameMusic);
	}

	public void PlayGameOverMusic() {
		Play(GameOverMusic);
	}

	private void Play(AudioClip music) {
		if (SoundOn) {
			AudioSource source = GetComponent<AudioSource>();
			source.clip = music;
			source.Play();
		}
	}
}
