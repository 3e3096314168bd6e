/*
 * Fades a screen sprite by tweening its alpha with DOTween over the given seconds: FadeOut goes to
 * opaque and FadeIn to transparent. Each tween step rebuilds the colour as white with the new
 * alpha.
 */
using UnityEngine;
using DG.Tweening;

public class FadeController : MonoBehaviour {

	public static FadeController Instance;

    void Awake() {
        Instance = this;
    }

    public void FadeOut(float time)
    {
        DOTween.To(() => GetComponent<SpriteRenderer>().color.a, x => GetComponent<SpriteRenderer>().color = new Color(1,1,1,x), 1, time);
    }

    public void FadeIn(float time)
    {
        DOTween.To(() => GetComponent<SpriteRenderer>().color.a, x => GetComponent<SpriteRenderer>().color = new Color(1,1,1,x), 0, time);
    }


}
