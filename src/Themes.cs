/// <summary>
/// Consecutive, in the order the themes follow each other: GameManager.ApplyNewTheme counts on it.
/// </summary>
public enum Themes {
	Office,
	Warehouse,
	Rooftop
}
