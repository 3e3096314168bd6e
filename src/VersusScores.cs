using UnityEngine;

/// <summary>
/// Both players' scores; hidden until GameManager shows them at game over.
/// </summary>
public class VersusScores : MonoBehaviour {
	public static VersusScores Instance;
	public ScoreDisplay Player1;
	public ScoreDisplay Player2;

	void Awake() {
		Instance = this;
		gameObject.SetActive(false);
	}
}
