/*
 * Base for objects the drag-and-drop controller can press; subclasses override the hooks, and
 * Priority decides which overlapping object wins.
 */
using UnityEngine;

public class ClickableObject : MonoBehaviour {
	[SerializeField]
	private bool DragableInXAxis;
	[SerializeField]
	private bool DragableInYAxis;
	public int Priority = 0;

	public virtual void Click () {}
	public virtual void ClickRelease () {}

	/// <summary>
	/// Disabled axes keep the current position; z becomes 0 because a Vector2 converts to a Vector3
	/// with z 0.
	/// </summary>
	public virtual void DragTo(Vector2 position) {
		Vector2 pos = Vector2.zero;
		if (DragableInXAxis) {
			pos.x = position.x;
		} else {
			pos.x = transform.position.x;
		}
		if (DragableInYAxis) {
			pos.y = position.y;
		} else {
			pos.y = transform.position.y;
		}
		transform.position = pos;
	}

	public virtual void DragRelease() {}
}
