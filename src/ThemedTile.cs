/*
 * Picks this tile's sprite for the current theme once at start, so later theme changes leave
 * already spawned tiles unchanged.
 */
using UnityEngine;

public class ThemedTile : MonoBehaviour {

	[SerializeField]
	private SpriteRenderer Renderer;

	[SerializeField]
	private Sprite OfficeTheme;
	[SerializeField]
	private Sprite WarehouseTheme;
	[SerializeField]
	private Sprite RooftopTheme;

	private void Start() {
		Sprite sprite = Renderer.sprite;
		switch (GameManager.Instance.CurrentTheme) {
		case Themes.Office:
			sprite = OfficeTheme;
			break;
		case Themes.Warehouse:
			sprite = WarehouseTheme;
			break;
		case Themes.Rooftop:
			sprite = RooftopTheme;
			break;
		}
		Renderer.sprite = sprite;
	}
}
