/*
 * Spawns the scrolling blocks: Start places an initial block, and whenever the last collider
 * leaves this trigger, the next block is placed right after the previous one. It uses
 * TileGenerator's selected block, or a theme-change block once ChangingTheme is set, which also
 * advances the theme.
 */
using UnityEngine;

public class DeployTiles : MonoBehaviour {
	
	private TileBlockProperties lastTileProperties;
	public GameObject[] tiles;
	/// <summary>
	/// Colliders inside the trigger; a block is deployed only when this drops to zero.
	/// </summary>
	private int collidersIn;
	private float xOffset;
	private bool ChangingTheme;

	public static DeployTiles Instance;

	void Awake() {
		Instance = this;
		ChangingTheme = false;
		// Half the camera's visible width, so the deployer sits at the right screen edge and the
		// first block at the left.
		xOffset = Camera.main.orthographicSize * Camera.main.aspect;
		transform.localPosition = new Vector3(xOffset, 0, 0);
	}

	// Use this for initialization
	void Start () {
		DeployFirst ();
	}


	public void ChangeTheme() {
		ChangingTheme = true;
	}

	public void AddLevelChangeBlock() {
		ChangingTheme = true;
	}
	
	void OnTriggerExit2D(Collider2D deployArea) {
		collidersIn--;
		if (collidersIn == 0) {
			DeployNext();
		}
	}

	void OnTriggerEnter2D(Collider2D deployArea) {
		collidersIn++;
	}

	void DeployFirst() {
		Vector3 position = new Vector3 (-xOffset, 0f, 0f);
		GameObject initialBlock = Instantiate(Resources.Load("StartingTiles/InitialBlock") as GameObject);
		initialBlock.transform.position = position;
		initialBlock.transform.parent = transform;
		lastTileProperties = initialBlock.GetComponent<TileBlockProperties>();
	}

	void DeployNext () {
		GameObject tile;
		if (!ChangingTheme) {
			tile = generateTile();
		} else {
			tile = TileGenerator.Instance.GetThemeChangeBlock();
		}
		// Example: a block 5 tiles wide spans 5 × 1.6 = 8 units, so the next one starts 8 units to
		// its right.
		float blockWidthInUnits = lastTileProperties.width * TileBlockProperties.UNITS_PER_TILE;
		tile.transform.position = lastTileProperties.transform.position + new Vector3 (blockWidthInUnits, 0, 0);
		lastTileProperties = tile.GetComponent<TileBlockProperties>();
		if (ChangingTheme) {
			GameManager.Instance.ApplyNewTheme();
			ChangingTheme = false;
			// The background cut point is three tiles, 4.8 units, past the new block's origin.
			BackgroundManager.Instance.MakeThemCutAt(tile.transform.position.x + TileBlockProperties.UNITS_PER_TILE * 3);
		}
	}

	GameObject generateTile() {
		return TileGenerator.Instance.GetBlock();
	}


}
