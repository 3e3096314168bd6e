/*
 * Loops an idle animation on the menu character's sprite: a few picking cycles, then a few random
 * left or right glances, with random pauses between frames. Run stops that loop, shows a startled
 * pose and enables the audio source, then hides the sprite and activates the separate run object.
 * Run relies on the renderer and coroutine handle that Start stores.
 */
using UnityEngine;
using System.Collections;

public class CharacterMenuIdleAnimation : MonoBehaviour {
	private SpriteRenderer renderer;
	[SerializeField]
	private GameObject RunAnimation;
	[SerializeField]
	private Sprite Pick1;
	[SerializeField]
	private Sprite Pick2;
	[SerializeField]
	private Sprite LookLeft;
	[SerializeField]
	private Sprite LookRight;
	[SerializeField]
	private Sprite Startled;

	private Coroutine animation;

	void Start () {
		renderer = GetComponent<SpriteRenderer>();
		animation = StartCoroutine(PlayAnimation());
	}
	
	private IEnumerator PlayAnimation() {
		while(true) {
			int count = Random.Range(2,4);
			while(count > 0) {
				yield return new WaitForSeconds(Random.Range(0.1f, 1));
				renderer.sprite = Pick2;
				yield return new WaitForSeconds(Random.Range(0.3f, 1.3f));
				renderer.sprite = Pick1;
				count--;
			}
			count = Random.Range(1,4);
			while(count > 0) {
				yield return new WaitForSeconds(Random.Range(0.3f, 0.6f));
				if (Random.value > 0.5f) {
					renderer.sprite = LookLeft;
				} else {
					renderer.sprite = LookRight;
				}
				count--;
			}
		}
	}

	public void Run() {
		StopCoroutine(animation);
		renderer.sprite = Startled;
		GetComponent<AudioSource>().enabled = true;
		// Flee is called by name after 1.2 seconds, so renaming the method breaks this call
		// without a compile error.
		Invoke ("Flee", 1.2f);
	}

	private void Flee() {
		renderer.enabled = false;
		RunAnimation.SetActive(true);
	}
}
