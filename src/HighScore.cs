using UnityEngine;

/// <summary>
/// Shows the best single-player score through the ScoreDisplay beside it.
/// </summary>
public class HighScore : MonoBehaviour {
	public static HighScore Instance;

	void Awake() {
		Instance = this;
	}

	public void SetValue(int value) {
		GetComponent<ScoreDisplay>().Display(value);
	}
}
