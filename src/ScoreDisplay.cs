using UnityEngine;

public class ScoreDisplay : MonoBehaviour {

	public void Display(int value) {
		GetComponent<TextMesh>().text = value.ToString();
	}
}
