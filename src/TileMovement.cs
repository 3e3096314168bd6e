using UnityEngine;

/// <summary>
/// Scrolls tiles left at the shared speed; GameManager rewrites it as difficulty changes.
/// </summary>
public class TileMovement : MonoBehaviour {
	public static float UNITS_PER_SECOND = 32;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Scaled by deltaTime so the speed stays the same whatever the frame rate.
		transform.position -= new Vector3(UNITS_PER_SECOND * Time.deltaTime, 0, 0);
	}
}
