using UnityEngine;

/// <summary>
/// Trigger that tells whether any collider overlaps it; every enter is matched by an exit.
/// </summary>
public class AreaChecker : MonoBehaviour {
	private int collidersIn;

	void OnTriggerEnter2D(Collider2D other) {
		collidersIn++;
	}

	void OnTriggerExit2D(Collider2D other) {
		collidersIn--;
	}

	public bool GetAreaStatus() {
		return collidersIn > 0;
	}
}
