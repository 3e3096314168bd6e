using UnityEngine;

/// <summary>
/// The cop that comes for the character: it runs in and calls Callback once it has arrived.
/// </summary>
public class CopScript : MonoBehaviour {
	public SimpleCallBack Callback;
	[SerializeField]
	private float ArrivalX;
	private bool Coming;

	public void Go() {
		GetComponent<MoveObjectRight>().enabled = true;
		Coming = true;
	}

	void Update() {
		if (Coming && transform.position.x >= ArrivalX) {
			Coming = false;
			Callback();
		}
	}
}
