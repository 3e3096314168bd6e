/*
 * A block button on the side panel. One frame after Start, it asks TileGenerator for a random
 * available block and shows that block's miniature. Selecting by mouse or touch unselects the
 * previous button through the panel callback, registers this button's own unselect, and passes the
 * block to TileGenerator. It also hands TileGenerator RemoveButton, which destroys this button and
 * has the panel spawn a replacement.
 */
using UnityEngine;
using System.Collections;

public class TileButtonController : MonoBehaviour {
        
    private string blockName;
    
    private Sprite miniature;
    private Sprite SelectedMiniature;
    public bool selected = false;

    IEnumerator Start()
    {
        //permite tocar los colliders de los botones. Normalmente no lo permitiria por dar true a isTrigger    
        Physics2D.queriesHitTriggers = true;
        // Waits one frame before asking TileGenerator for a block.
        yield return null;
        GenerateRandom();

    }

    void GenerateRandom()
    {
        blockName = TileGenerator.Instance.GetAvailableRandomBlock();
        miniature = TileGenerator.Instance.GetBlockMiniature(blockName);
        SelectedMiniature = TileGenerator.Instance.GetBlockSelectedMiniature(blockName);
        SetMiniature(miniature);
        
    }

    void SetMiniature(Sprite miniature)
    {
        GetComponent<SpriteRenderer>().sprite = miniature;
    }

    public void SelectBlock()
    {
        // Until Start has picked the block, there is nothing to select.
        if (blockName == null) return;
        // The order matters: the previous holder's callback must run before this button replaces
        // it, or the previous button would stay shown as selected.
        ButtonManagerController.Instance.NewButtonSelected();
        ButtonManagerController.Instance.SetCallBack (unSelectBlock);
        TileGenerator.Instance.BlockSelected(blockName);
        TileGenerator.Instance.SetCallback(RemoveButton);
        SetMiniature(SelectedMiniature);
        selected = true;
    }

    public void unSelectBlock()
    {
        SetMiniature(miniature);
        selected = false;
    }

    public void RemoveButton()
    {
        Destroy (gameObject);
        // Clears the panel callback so the next selection does not call into this destroyed
        // button.
        ButtonManagerController.Instance.SetCallBack (null);
        ButtonManagerController.Instance.NewButton();
    }

    void OnMouseDown()
    {
        SelectBlock();
    }

    void Update() {

        BoxCollider2D coll = GetComponent<BoxCollider2D>();

        // Every touch inside the collider selects again, so a held touch reselects on every frame.
        for (int i = 0; i < Input.touches.Length; i++)
        {
            if(coll.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.touches[i].position)))
            {
                SelectBlock();
            }
        }
        
        
        
    }




}
