/*
 * Starts single player from the menu. Clicking spawns a cop; when the cop calls back, the menu
 * character runs, the screen fades out at 2.5 s, and the Base scene loads at 3 s.
 */
using UnityEngine;

public class OnePlayerButtonController : ClickableObject {

    public CharacterMenuIdleAnimation characterAnimation;

    public override void Click ()
    {
        DragAndDropController.Instance.Disable();
        int player =0;

        // Odds are 65% for cop 0, 20% for cop 1 and 15% for cop 2.
        float res = Random.value;
        if(res < .65f)
        {
            player = 0;
        }
        else if (res < .85f)
        {
            player = 1;
        }
        else
        {
            player = 2;
        }

        // A set PoliceIndex replaces the random pick.
        if(MenuManager.Instance.PoliceIndex!=-1)
        {
            player = MenuManager.Instance.PoliceIndex;
        }

        // This check runs last, so a saved PoliceMan of 0 overrides both the random pick and
        // PoliceIndex.
        if(PlayerPrefs.GetInt("PoliceMan", 0) == 0)
        {
            player = 0;
        }
        

        GameObject cop = Instantiate(MenuManager.Instance.Cops[player]);
        cop.name = MenuManager.Instance.Cops[player].name;
        cop.GetComponent<CopScript>().Callback = Run;
        cop.GetComponent<CopScript>().Go();
    }
   
    void Run()
    {
        characterAnimation.Run();
        // The fade starts 0.5 s before the load and lasts 0.5 s, so it finishes as the scene
        // changes.
        Invoke("CallFade",2.5f);
        Invoke("LoadSolo", 3f);

    }

    void CallFade()
    {
        FadeController.Instance.FadeOut(.5f);
    }

    void LoadSolo()
    {
        PersistentData.Instance.mode = PersistentData.GameMode.SinglePlayer;
        UnityEngine.SceneManagement.SceneManager.LoadScene("Base");
    }
}
