/*
 * Holds a block's size and preview sprites, and destroys the block once its right edge, x plus
 * width × 1.6, passes the left border.
 */
using UnityEngine;

public class TileBlockProperties : MonoBehaviour {
	public static float UNITS_PER_TILE = 1.6f;
	public int width;
	public int height;
	public Sprite miniature;
	public Sprite selectedMiniature;
	public bool IsActive;
	public float Age;

	void Update() {
		float position = transform.position.x;
		position += width * UNITS_PER_TILE;
		if (position < GameManager.Instance.LeftBorder) {
			Destroy(this.gameObject);
		}
	}

}
