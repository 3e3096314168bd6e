/*
 * Runs one game session: Start sets the base scroll speed, starts a difficulty loop and a scoring
 * loop, and plays the in-game music. The difficulty loop raises the level after each duration,
 * rescales TileMovement's speed and asks DeployTiles for a theme-change block. The score loop adds
 * points every half second. GameOver acts once, stopping scoring, saving the record for the
 * current mode, reporting achievements and switching music.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class GameManager : MonoBehaviour {
	private bool GameoverFlag = false;
	[SerializeField]
	private float StartingGameSpeed;
	[SerializeField]
	private DifficultyConfiguration DifficultyLevels;
	public ScoreDisplay CurrentScore;

	public Themes CurrentTheme;
	public static float SpeedMultiplier;

	public static GameManager Instance;
	public float LeftBorder;
	public float RightBorder;

	private Coroutine UpdateScoreCoroutine;
	private int Score;

	void Awake () {
		// Start with this gameoverflag as false.
		GameoverFlag = false;
		// Static instance for this singleton.
		Instance = this;
		CurrentTheme = Themes.Office;
		// Half the camera's visible width on each side; TileBlockProperties destroys blocks that
		// pass LeftBorder.
		LeftBorder = -Camera.main.orthographicSize * Camera.main.aspect;
		RightBorder = Camera.main.orthographicSize * Camera.main.aspect;
		Score = 0;
	}

	void Start () {
		TileMovement.UNITS_PER_SECOND = StartingGameSpeed;
		SpeedMultiplier = 1;

		StartCoroutine(UpdateDifficulty());
		UpdateScoreCoroutine = StartCoroutine(UpdateScore());
		PersistentData.Instance.PlayInGameMusic();
	}

	private IEnumerator UpdateScore() {
		while(true) {
			yield return new WaitForSeconds(0.5f);
			// Example: at difficulty 0 each tick adds 10 points, and at 2 it adds 30, or 60 per
			// second.
			Score += (DifficultyLevels.GetCurrentDifficulty() +1) * 10;
			CurrentScore.Display(Score);
		}
	}

	public void GameOver() {
		if (GameoverFlag) {
			return;
		}
		GameoverFlag = true;
		if (PersistentData.Instance.SoundOn) {
			GetComponent<AudioSource>().Play();
		}
		ResetController.Instance.MoveDown();
		if (ButtonManagerController.Instance != null) {
			ButtonManagerController.Instance.disable();
		}
		TileGenerator.Instance.gameObject.GetComponent<__RandomSelector>().enabled = true;
		StopCoroutine(UpdateScoreCoroutine);

		if (PersistentData.Instance.mode == PersistentData.GameMode.SinglePlayer) {
			UpdateSinglePlayerRecord();
		} else {
			UpdateVersusRecord();
		}

		PersistentData.Instance.PlayGameOverMusic();

		CheckAchievements();
	}

	void CheckAchievements() {
		if (!PersistentData.Instance.LoggedIn) {
			return;
		}
		// Thresholds are checked against the final score; the second applies only in single
		// player.
		if (Score >= 2020) {
			Social.ReportProgress("ACHIEVEMENT_ID_1", 100, delegate(bool success) {
				return;
			});
		}
		if (Score >= 7000 && PersistentData.Instance.mode == PersistentData.GameMode.SinglePlayer) {
			Social.ReportProgress("ACHIEVEMENT_ID_2", 100, delegate(bool success) {
				return;
			});
		}
	}

	public void LoadScene(string sceneName) {
		// This only loads an interstitial; nothing here displays it.
		RequestAd();
		SceneManager.LoadScene(sceneName);
	}

	private void RequestAd() {
		// Initialize an InterstitialAd.
		string adUnitId = "AD_UNIT_ID_PLACEHOLDER";
		GoogleMobileAds.Api.InterstitialAd interstitial = new GoogleMobileAds.Api.InterstitialAd(adUnitId);
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	private void UpdateSinglePlayerRecord() {
		// GetInt returns 0 when no "Score" key is stored, so the first game with a positive score
		// sets the record.
		int score = PlayerPrefs.GetInt("Score");
		if (Score > score) {
			PlayerPrefs.SetInt("Score", Score);
		}
		HighScore.Instance.SetValue(PlayerPrefs.GetInt("Score"));

		if (PersistentData.Instance.LoggedIn) {
			Social.ReportScore(Score, "LEADERBOARD_ID", delegate(bool success) {
				return;
			});
		}
	}

	private void UpdateVersusRecord() {
		VersusScores.Instance.gameObject.SetActive(true);
		if (PersistentData.Instance.ActivePlayer == PersistentData.Player.Player1) {
			if (Score > PersistentData.Instance.Player1Score) {
				PersistentData.Instance.Player1Score = Score;
			}
		} else {
			if (Score > PersistentData.Instance.Player2Score ) {
				PersistentData.Instance.Player2Score = Score;
			}
		}
		VersusScores.Instance.Player1.Display(PersistentData.Instance.Player1Score);
		VersusScores.Instance.Player2.Display(PersistentData.Instance.Player2Score);

		// In versus, this achievement goes to a low score of 490 or less.
		if (Score <= 490) {
			if (PersistentData.Instance.LoggedIn) {
				Social.ReportProgress("ACHIEVEMENT_ID_3", 100, delegate(bool success) {
					return;
				});
			}
		}
	}


	public void ApplyNewTheme() {
		// Steps to the next Themes value and wraps past Rooftop to Office, so the cycle follows
		// the enum's declared order.
		CurrentTheme = CurrentTheme+1;
		if (CurrentTheme > Themes.Rooftop) {
			CurrentTheme = Themes.Office;
		}

	}

	/// <summary>
	/// Every level's Duration the loop advances the level, applies its speed multiplier and flags a
	/// theme change.
	/// </summary>
	IEnumerator UpdateDifficulty() {
		// Speed is applied before the first wait, so the starting level's multiplier holds from
		// the start.
		SpeedMultiplier = DifficultyLevels.GetSpeed();
		TileMovement.UNITS_PER_SECOND = StartingGameSpeed * SpeedMultiplier;
		while(true) {
			yield return new WaitForSeconds(DifficultyLevels.GetDuration());
			DifficultyLevels.NextLevel();
			UpdateSpeed();
			DeployTiles.Instance.ChangeTheme();
		}
	}

	public void UpdateSpeed() {
		SpeedMultiplier = DifficultyLevels.GetSpeed();
		TileMovement.UNITS_PER_SECOND = StartingGameSpeed * SpeedMultiplier;
	}
}
