/*
 * Clicking shows the credits letter and, for a logged-in player, reports an achievement as fully
 * complete.
 */
using UnityEngine;

public class CreditsIconController : ClickableObject {

   [SerializeField]
    private GameObject letter;
   
    public override void Click()
    {
        letter.SetActive(true);
        if(PersistentData.Instance.LoggedIn)
        {
            Social.ReportProgress("ACHIEVEMENT_ID_PLACEHOLDER",100,x=>{});
        }
    }
}
