/*
 * Clicking reloads the active scene through GameManager, restarting it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ResetButtonController : ClickableObject {

    public override void Click()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        GameManager.Instance.LoadScene(currentScene.name);
    }

}
