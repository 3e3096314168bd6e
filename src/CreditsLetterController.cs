/*
 * Clicking the shown credits letter hides it again.
 */
using UnityEngine;

public class CreditsLetterController : ClickableObject {

    public override void Click()
    {
        gameObject.SetActive(false);
    }
}
