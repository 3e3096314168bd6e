/// <summary>
/// The values name the block folders, e.g. "TileBlocks/Tier 1".
/// </summary>
public enum Tier {
	Tier1 = 1,
	Tier2 = 2,
	Tier3 = 3,
	Tier4 = 4
}
