/*
 * Maps named actions to keyboard keys and to held clickable objects, and answers whether an action
 * is held or was recently pressed. Key presses and ActivateAction stamp the action as down, and
 * KillOldCommands clears that flag once InputDuration has passed. Keys must be bound with
 * BindActionToKey before they are polled.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputControl : MonoBehaviour {

	Dictionary<string, List<KeyCode>> KeyMapping;
	[SerializeField]
	private float InputDuration;

	Dictionary<string, bool> KeyWasPressed;
	Dictionary<string, float> TimeWasPressed;

	Dictionary<GameObject, string> ActionByEvent;

	void Awake() {
		KeyMapping = new Dictionary<string, List<KeyCode>>();
		KeyWasPressed = new Dictionary<string, bool>();
		TimeWasPressed = new Dictionary<string, float> ();
		ActionByEvent = new Dictionary<GameObject, string>();
	}

	private void AddNewAction(string actionName) {
		List<KeyCode> keys = new List<KeyCode> ();
		KeyMapping.Add (actionName, keys);
		KeyWasPressed [actionName] = false;
		TimeWasPressed [actionName] = 0;
	}


	public void ActivateAction(GameObject activator, string action) {
		// Dictionary.Add throws if the same object activates again before it is released.
		ActionByEvent.Add (activator, action);
		// Only actions with a key binding get the timed down flag; other actions are seen only
		// through GetAction while they are held.
		if (TimeWasPressed.ContainsKey(action)) {
			SetActionDown(action);
		}
	}

	public void ReleaseAction(GameObject activator) {
		if (!ActionByEvent.ContainsKey (activator)) {
			return;
		}
		ActionByEvent.Remove (activator);
	}

	public void BindActionToKey(string action, KeyCode key) {
		if (!KeyMapping.ContainsKey(action)) {
			AddNewAction(action);
		}
		KeyMapping [action].Add (key);
	}

	void Update() {
		UpdateControls ();
	}

	void FixedUpdate() {
		UpdateControls ();
	}

	private void UpdateControls () {
		foreach (KeyValuePair<string, List<KeyCode>> entry in KeyMapping) {
			
			bool down = GetCodeDown(entry.Value);
			if (down) {
				SetActionDown(entry.Key);
			}
		}
		KillOldCommands ();
	}

	private void SetActionDown(string action) {
		KeyWasPressed[action] = true;
		TimeWasPressed[action] = Time.time;
	}

	private bool GetCodeDown(List<KeyCode> keys) {
		foreach (KeyCode key in keys) {
			if (Input.GetKeyDown(key)) {
				return true;
			}
		}
		return false;
	}

	private void KillOldCommands() {
		foreach (KeyValuePair<string, float> entry in TimeWasPressed) {
			// Example: with InputDuration 0.2, a press at time 10.0 reads as down until time
			// passes 10.2.
			if (Time.time - entry.Value > InputDuration) {
				KeyWasPressed[entry.Key] = false;
			}
		}
	}

	public bool GetActionDown(string action) {
		if (!KeyWasPressed.ContainsKey (action)) {
			return false;
		}
		return KeyWasPressed [action];
	}

	public bool GetAction(string action) {
		if (!KeyMapping.ContainsKey (action)) {
			// Actions without keys can still be held through a clickable object.
			if (ActionByEvent.ContainsValue(action)) {
				return true;
			}
			return false;
		}
		List<KeyCode> keys = KeyMapping [action];
		foreach (KeyCode key in keys) {
			if (Input.GetKey(key)) {
				return true;
			}
		}
		if (ActionByEvent.ContainsValue(action)) {
			return true;
		}
		return false;
	}

	public bool GetActionAny(string action) {
		bool act = GetAction (action);
		if (!act) {
			act = GetActionDown(action);
		}
		return act;
	}

}
