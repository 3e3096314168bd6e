/*
 * Loads the MainMenu scene as soon as this object is pressed, not on release.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TittleScreenController : ClickableObject {

	public override void Click() {
		SceneManager.LoadScene("MainMenu");
	}

}
