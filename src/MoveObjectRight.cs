using UnityEngine;

/// <summary>
/// Moves right at a constant speed, independent of the tile speed.
/// </summary>
public class MoveObjectRight : MonoBehaviour {
	public float speed;
	// Update is called once per frame
	void Update () {
		transform.position += new Vector3(speed * Time.deltaTime, 0, 0);
	}
}
