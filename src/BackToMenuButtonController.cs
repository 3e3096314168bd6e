/*
 * Clicking switches back to menu music, then loads the main menu scene.
 */
using UnityEngine;

public class BackToMenuButtonController : ClickableObject {

     public override void Click()
    {
        PersistentData.Instance.PlayMenuMusic();
        GameManager.Instance.LoadScene("MainMenu");
    }

}
