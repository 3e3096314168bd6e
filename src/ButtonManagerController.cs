/*
 * Runs the side panel of block buttons outside single-player mode. Awake anchors the panel at the
 * right screen edge. A fresh button spawns whenever one is used up, and a light sprite flashes for
 * a second. Selection between buttons goes through one stored callback: a newly selected button
 * first fires the previous holder's callback, which unselects it, and then registers its own.
 */
using UnityEngine;
using System.Collections;

public class ButtonManagerController : MonoBehaviour
{

    SimpleCallBack callbackFunction;

    public static ButtonManagerController Instance;
    [SerializeField]
    private Sprite LightOn;
    [SerializeField]
    private Sprite LightOff;

    [SerializeField]
    public GameObject buttonPrefab;

    public float backgroundWidth = 20;
    public float backgroundHeight = 96;

    void Awake()
    {
        Instance = this;
        // The half-width of the orthographic view minus the panel width. For example, size 16 and
        // aspect 1.5 give 24 - 20 = 4 world units.
        float screenX = Camera.main.orthographicSize * Camera.main.aspect - backgroundWidth;
        transform.position = new Vector3(screenX, 0, 0);
    }

    void Start()
    {
        // Single player has no block buttons, so the panel removes itself.
        if (PersistentData.Instance.mode == PersistentData.GameMode.SinglePlayer)
        {
            Destroy(gameObject);
            return;
        }
    }

    public void SetCallBack(SimpleCallBack call)
    {
        callbackFunction = call;
    }

    public void NewButtonSelected ()
    {
        // This is null while no button is selected, so the first selection calls nothing.
        if (callbackFunction != null)
            callbackFunction();
    }

    public void NewButton()
    {
        GameObject button = Instantiate(buttonPrefab);
        button.transform.parent = transform;
        // New buttons appear at the top of the panel, half a panel-width above backgroundHeight in
        // local space.
        button.transform.localPosition = new Vector3(.3f, backgroundHeight + backgroundWidth / 2, 0);
        button.transform.localScale = Vector3.one;

        GetComponent<SpriteRenderer>().sprite = LightOn;
        // Each call starts its own one-second coroutine, so overlapping spawns each switch the
        // light off a second after their own call.
        StartCoroutine(TurnLightOff());
    }

    IEnumerator TurnLightOff()
    {
        yield return new WaitForSeconds(1);
        GetComponent<SpriteRenderer>().sprite = LightOff;
    }

    public void disable() {
        gameObject.SetActive(false);
    }
}
