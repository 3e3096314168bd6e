using UnityEngine;

public class MenuManager : MonoBehaviour {
	public static MenuManager Instance;

	// -1 while no cop is chosen.
	public int PoliceIndex = -1;
	public GameObject[] Cops;

	void Awake() {
		Instance = this;
	}
}
