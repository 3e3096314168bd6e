using UnityEngine;

/// <summary>
/// Trigger placed 2.5 units past the left screen edge; a Player reaching it ends the run.
/// </summary>
public class ObjectDisposal : MonoBehaviour {

	void Awake() {
		float xPosition = Camera.main.orthographicSize * Camera.main.aspect;
		transform.localPosition = new Vector3 (-xPosition-2.5f, transform.localPosition.y, 0);
	}

	void OnTriggerEnter2D(Collider2D col) {
		if (col.tag == "Player") {
			// This can call the death once, and then dies.
			GameManager.Instance.GameOver();
			// Destroying the player stops further triggers from it.
			Destroy(col.gameObject);
		}
	}
}
