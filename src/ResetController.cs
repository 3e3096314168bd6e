/*
 * Destroys the objects listed for the current game mode at start. On MoveDown, it repositions the
 * score child and tweens this object to y 4.8 over one second with a bounce ease using DOTween.
 */
using UnityEngine;
using DG.Tweening;

public class ResetController : MonoBehaviour {
	public static ResetController Instance;
	[SerializeField]
	private Transform Score;
	[SerializeField]
	private GameObject[] ToRemoveOnSingle;
	[SerializeField]
	private GameObject[] ToRemoveOnVersus;

	void Awake() {
		Instance = this;
	}

	void Start() {
		switch(PersistentData.Instance.mode) {
		case PersistentData.GameMode.SinglePlayer:
			foreach(GameObject go in ToRemoveOnSingle) {
				Destroy(go);
			}
			break;
		case PersistentData.GameMode.Versus:
			foreach(GameObject go in ToRemoveOnVersus) {
				Destroy(go);
			}
			break;
		}
	}

	public void MoveDown() {
		Score.localPosition = new Vector3(0f, 2.3f, 0f);
		transform.DOMoveY(4.8f, 1 ).SetEase(Ease.OutBounce);
	}
}
