using UnityEngine;

/// <summary>
/// The background behind the tiles. A theme change places a cut where the new theme's background
/// begins; the cut scrolls with the tiles and, once it reaches the left border, the whole
/// background has the new theme.
/// </summary>
public class BackgroundManager : MonoBehaviour {
	public static BackgroundManager Instance;

	// One background per theme, in the order of Themes.
	[SerializeField]
	private Sprite[] Backgrounds;

	private GameObject Cut;

	void Awake() {
		Instance = this;
	}

	public void MakeThemCutAt(float x) {
		Cut = new GameObject("Background Cut");
		Cut.transform.position = new Vector3(x, 0, 0);
		Cut.AddComponent<SpriteRenderer>().sprite = Backgrounds[(int)GameManager.Instance.CurrentTheme];
		Cut.AddComponent<TileMovement>();
	}

	void Update() {
		if (Cut != null && Cut.transform.position.x <= GameManager.Instance.LeftBorder) {
			GetComponent<SpriteRenderer>().sprite = Cut.GetComponent<SpriteRenderer>().sprite;
			Destroy(Cut);
		}
	}
}
