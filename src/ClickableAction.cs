/*
 * Registers its game object with an InputControl under ActionName on press and removes it on click
 * or drag release, so GetAction reports the action as held in between.
 */
using UnityEngine;

public class ClickableAction : ClickableObject {
	[SerializeField]
	private string ActionName;
	[SerializeField]
	private InputControl inputController;

	public override void Click () {
		if (inputController != null) {
			inputController.ActivateAction(this.gameObject, ActionName);
		}
	}

	public override void ClickRelease () {
		if (inputController != null) {
			inputController.ReleaseAction(this.gameObject);
		}
	}

	public override void DragRelease () {
		Debug.Log("DragRelease");
		if (inputController != null) {
			inputController.ReleaseAction(this.gameObject);
		}
	}
}
