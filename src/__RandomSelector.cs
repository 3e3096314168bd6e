using UnityEngine;

/// <summary>
/// Picks the next block in place of a player: while enabled, every Interval seconds it hands a
/// random block of the level's tiers to the TileGenerator.
/// </summary>
public class __RandomSelector : MonoBehaviour {
	[SerializeField]
	private float Interval = 2;
	private float Elapsed;

	void Update() {
		Elapsed += Time.deltaTime;
		if (Elapsed >= Interval) {
			Elapsed = 0;
			TileGenerator.Instance.BlockSelected(TileGenerator.Instance.GetAvailableRandomBlock());
		}
	}
}
