/*
 * Turns mouse or touch input into presses, clicks and drags on ClickableObject components. When
 * nothing is pressed, Update looks for a new press and picks the highest-priority active object
 * under any new pointer. While pressed, PressUpdate turns a release into ClickRelease or
 * DragRelease, and movement past ClickMoveThreshold into DragTo calls. fingerId ties a press to
 * one touch, with -1 meaning mouse or no tracked finger. Release drops the current press without
 * calling any release hook.
 */
using UnityEngine;


public class DragAndDropController : MonoBehaviour {

	// Singleton for access to others.
	public static DragAndDropController Instance;

	private bool Pressing;
	private bool Dragging;

	/// <summary>
	/// Pointer minus object position at press time; subtracting it while dragging keeps the grip
	/// point instead of snapping the object to the pointer.
	/// </summary>
	private Vector2 PressOffset;
	private ClickableObject PressedObject;

	private Vector2 PressStartPosition;
	[SerializeField]
	private float ClickMoveThreshold;

	[SerializeField]
	private LayerMask layer;

	private bool Active;

	private int fingerId;

	void Awake () {
		fingerId = -1;
		Pressing = false;
		Dragging = false;
		PressedObject = null;
		Active = true;
		Instance = this;
	}

	public void Disable() {
		Active = false;
	}

	public void Enable() {
		Active = true;
	}

	public void Release() {
		fingerId = -1;
		Pressing = false;
		PressedObject = null;
		Dragging = false;
	}
	
	void Update () {
		if (Active) {
			if (!Pressing) {
				// Check if anyone has clicked down.
				if (CheckClickDown()) {
					ClickDown();
				}
			} else {
				PressUpdate();
			}
		}
	}

	private void PressUpdate() {
		// If the pressed object is gone, the press ends with no release call.
		if (PressedObject == null) {
			Pressing = false;
			return;
		}

		if (!CheckClickDown()) {
			// Released...
			if (!Dragging) {
				// It's a click
				PressedObject.ClickRelease();
			} else {
				PressedObject.DragRelease();
			}
			fingerId = -1;
			Pressing = false;
			PressedObject = null;
			Dragging = false;
			return;
		}

		Vector2[] touches = GetPointerPosition ();
		// The tracked finger's position, or the first pointer when no finger is tracked.
		int tracked = 0;
		for (int i = 0; i < Input.touches.Length; i++) {
			if (Input.touches[i].fingerId == fingerId) {
				tracked = i;
			}
		}
		
		if (!Dragging) {
			// Once set, dragging lasts until release, so moving back inside the threshold does not
			// make it a click again.
			if ((touches[tracked] - PressStartPosition).magnitude > ClickMoveThreshold) {
				Dragging = true;
			}
		}

		if (Dragging) {
			PressedObject.DragTo(touches[tracked] - PressOffset);
		}
	}

	private bool CheckClickDown() {
		// With no tracked finger, any touch or the left mouse button counts; with one tracked,
		// only that finger still down counts.
		if (fingerId == -1) {
			if (Input.touchSupported && Input.touches.Length > 0) {
				return true;
			} else if (Input.mousePresent) {
				return Input.GetMouseButton(0);
			} else {
				return false;
			}
		} else {
			foreach (Touch touch in Input.touches) {
				if (touch.fingerId == fingerId) {
					return true;
				}
			}
			return false;
		}
	}

	private void ClickDown() {
		Vector2[] pointers = GetPointerDownPosition ();
		Vector2 realPos = Vector2.zero;
		PressedObject = null;

		foreach (Vector2 pointer in pointers) {
			Collider2D[] all = Physics2D.OverlapPointAll(pointer, layer);
			foreach (var otherCollider in all) {
				ClickableObject other = otherCollider.GetComponent<ClickableObject> ();
				if (other && other.gameObject.activeInHierarchy) {
					// Ties keep the object found first; only a strictly higher Priority replaces
					// it.
					if (PressedObject == null || PressedObject.Priority < other.Priority) {
						PressedObject = other;
						realPos = pointer;
						if (Input.touchSupported) {
							foreach (Touch t in Input.touches) {
								if ((Vector2)Camera.main.ScreenToWorldPoint(t.position) == pointer) {
									fingerId = t.fingerId;
								}
							}
						}
					}
				}
			}
		}

		if (PressedObject != null) {
			Pressing = true;
			// Example: a press at (3, 1) on an object at (2, 0) gives offset (1, 1), so dragging
			// to (5, 1) moves it to (4, 0), subject to its axis flags.
			PressOffset = realPos - (Vector2)PressedObject.transform.position;
			PressStartPosition = realPos;
			PressedObject.Click ();
		}
	}

	Vector2[] GetPointerDownPosition() {
		if (Input.touchSupported && Input.touches.Length > 0) {
			Vector2[] positions = new Vector2[Input.touches.Length];
			int began = 0;
			for (int i = 0; i < positions.Length; i++) {
				// Only touches in the Began phase are tested.
				if (Input.touches[i].phase == TouchPhase.Began) {
					// Only began touches fill the front of the array, which is then trimmed, so a
					// frame with touches but none beginning yields no pointers and no press.
					positions[began++] = Camera.main.ScreenToWorldPoint(Input.touches[i].position);
				}
			}
			System.Array.Resize(ref positions, began);
			return positions;
		} else if (Input.mousePresent) {
			Vector2[] mousePos = new Vector2[1];
			mousePos[0] = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			return mousePos;
		} else {
			Vector2[] noPos = new Vector2[1];
			noPos[0] = Vector2.zero;
			return noPos;
		}
	}

	Vector2[] GetPointerPosition() {
		if (Input.touchSupported && Input.touches.Length > 0) {
			Vector2[] positions = new Vector2[Input.touches.Length];
			for (int i = 0; i < positions.Length; i++) {
				positions[i] = Camera.main.ScreenToWorldPoint(Input.touches[i].position);
			}
			return positions;
		} else if (Input.mousePresent) {
			Vector2[] mousePos = new Vector2[1];
			mousePos[0] = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			return mousePos;
		} else {
			Vector2[] noPos = new Vector2[1];
			noPos[0] = Vector2.zero;
			return noPos;
		}
	}
}
