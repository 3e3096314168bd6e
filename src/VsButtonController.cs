/*
 * Starts versus mode the same way the one-player button starts single player, but with different
 * cop odds: 80% cop 0, 4% cop 1 and 16% cop 2.
 */
using UnityEngine;

public class VsButtonController : ClickableObject {

    public CharacterMenuIdleAnimation characterAnimation;

    public override void Click ()
    {
        DragAndDropController.Instance.Disable();
        int player =0;

        if(Random.value < .2f)
        {
            if (Random.value < .2f)
            {
                player = 1;
            }
            else
            {
                player = 2;
            }
        }

        if(MenuManager.Instance.PoliceIndex!=-1)
        {
            player = MenuManager.Instance.PoliceIndex;
        }

        // This check runs last, so a saved PoliceMan of 0 overrides the random pick and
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
        // The fade begins at 2.5 s and lasts 0.5 s, so it ends as LoadVs runs at 3 s.
        Invoke("CallFade",2.5f);
        Invoke("LoadVs", 3f);

    }

    void CallFade()
    {
        FadeController.Instance.FadeOut(.5f);
    }
    
    void LoadVs()
    {
        // The mode is set before loading because Base scene objects read it; for example,
        // ButtonManagerController keeps its panel only outside single player.
        PersistentData.Instance.mode = PersistentData.GameMode.Versus;
        UnityEngine.SceneManagement.SceneManager.LoadScene("Base");
    }
}
