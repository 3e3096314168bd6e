/*
 * Loads block prefabs from Resources into a name-keyed library grouped by tier, plus level-change
 * and floor blocks. BlockSelected sets the name of the next block. GetBlock instantiates that
 * block, resets the selection to a random floor block, and fires and clears any pending callback.
 * GetAvailableRandomBlock draws a name from a tier chosen by the difficulty configuration.
 */
using UnityEngine;
using System.Collections.Generic;

public class TileGenerator : MonoBehaviour {
	private SimpleCallBack callbackFunction;

	public static TileGenerator Instance;

	public List<string> AvailableBlockNames;

	private int WidthInTiles;

	private string BlockSelectedString;

	private Dictionary<Tier, List<string>> TileNamesByTier;

	Dictionary <string, Object> BlockLibrary;

	List <string> LevelChangeBlocks;

	[SerializeField]
	private string[] DefaultBlock;

	[SerializeField]
	private DifficultyConfiguration GameDifficulty;

	void Awake() {
		Instance = this;
		float totalWidth = Camera.main.orthographicSize * Camera.main.aspect * 2;
		// Example: a view 19.2 units wide gives 19.2 / 1.6 = 12, plus 1 makes 13 tiles.
		WidthInTiles = Mathf.RoundToInt(totalWidth/TileBlockProperties.UNITS_PER_TILE) + 1;
		CreatePools ();
		// This must follow CreatePools, because CreateDefaultFloor replaces DefaultBlock with the
		// loaded floor names.
		SetDefaultBlock ();
	}

	void Start() {
		if (PersistentData.Instance.mode == PersistentData.GameMode.SinglePlayer) {
			GetComponent<__RandomSelector>().enabled = true;
		}
	}

	public List<string> GetTilesOnTier(Tier t) {
		return TileNamesByTier [t];
	}

	private void CreatePools() {
		BlockLibrary = new Dictionary<string, Object>();
		TileNamesByTier = new Dictionary<Tier, List<string>>();
		CreatePoolTier (Tier.Tier1);
		CreatePoolTier (Tier.Tier2);
		CreatePoolTier (Tier.Tier3);
		CreatePoolTier (Tier.Tier4);
		CreateLevelChangeBlocks ();
		CreateDefaultFloor ();
	}

	private void CreateDefaultFloor() {
		string path = "TileBlocks/Floor";
		Object[] floorBlocks = Resources.LoadAll (path);
		DefaultBlock = new string[floorBlocks.Length];
		int i = 0;
		foreach (Object go in floorBlocks) {
			DefaultBlock[i] = go.name;
			// Keys are prefab names across all folders, so a duplicate name anywhere makes Add
			// throw.
			BlockLibrary.Add(go.name, go);
			i++;
		}
	}

	private void CreateLevelChangeBlocks() {
		LevelChangeBlocks = new List<string> ();
		string path = "TileBlocks/LevelChange";
		Object[] levelChangeBlocks = Resources.LoadAll (path);
		foreach (Object go in levelChangeBlocks) {
			LevelChangeBlocks.Add(go.name);
			BlockLibrary.Add(go.name, go);
		}
	}

	private void CreatePoolTier (Tier tier) {
		string path = "TileBlocks/Tier " + (int)tier;

		Object[] blocks = Resources.LoadAll (path);

		List <string> strings = new List<string>();


		foreach (Object go in blocks) {
			strings.Add(go.name);
			BlockLibrary.Add(go.name, go);
		}

		TileNamesByTier.Add (tier, strings);
	}

	private List <GameObject> CreateObjectList(GameObject itemToPool) {
		TileBlockProperties properties = itemToPool.GetComponent <TileBlockProperties>();
		if (properties == null) {
			return null;
		}
		// Integer division: 13 tiles wide with a 5-wide block gives 13 / 5 = 2, so 4 copies are
		// made.
		int itemsPerScreen = 2 +  Mathf.RoundToInt(WidthInTiles / properties.width);
		List <GameObject> objToPool = new List<GameObject>();
		for (int i = 0; i < itemsPerScreen; i ++) {
			GameObject obj = Instantiate(itemToPool);
			obj.transform.position = new Vector3 (2000f, 2000f, 2000f);
			obj.name = itemToPool.name;
			obj.GetComponent<TileBlockProperties>().IsActive = false;
			obj.transform.parent = transform;
			objToPool.Add (obj);
		}
		return objToPool;
	}

	public string GetAvailableRandomBlock() {
		Tier t = GameDifficulty.GetRandomTier();
		List<string> possibleBlocks = TileNamesByTier[t];
		// An empty tier list makes the indexer throw.
		string blockSelected = possibleBlocks [Random.Range(0, possibleBlocks.Count)];
		return blockSelected;
	}
	
	public void BlockSelected(string blockName) {
		BlockSelectedString = blockName; 
	}

	public GameObject GetBlock() {
		GameObject block = Instantiate(BlockLibrary[BlockSelectedString]) as GameObject;
		// The chosen block is used for one spawn only, then the selection falls back to a random
		// floor block.
		SetDefaultBlock ();
		if (callbackFunction != null) {
			callbackFunction();
			callbackFunction = null;
		}
		block.transform.parent = transform;
		return block;
	}

	public GameObject GetThemeChangeBlock() {
		string name = LevelChangeBlocks[Random.Range(0,LevelChangeBlocks.Count)];
		// Unlike GetBlock, this neither resets the selection nor parents the block here.
		return Instantiate(BlockLibrary[name]) as GameObject;
	}

	public void SetCallback(SimpleCallBack call) {
		callbackFunction = call;
	}
	
	private void SetDefaultBlock() {
		BlockSelected (DefaultBlock[Random.Range(0,DefaultBlock.Length)]);
	}

	public Sprite GetBlockMiniature(string blockName) {
		return ((GameObject)BlockLibrary[blockName]).GetComponent<TileBlockProperties>().miniature;
	}
	public Sprite GetBlockSelectedMiniature(string blockName) {
		return ((GameObject)BlockLibrary[blockName]).GetComponent<TileBlockProperties>().selectedMiniature;
	}

}
