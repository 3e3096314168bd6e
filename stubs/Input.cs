// Stand-in for Unity's Input and Camera, written from what the game's scripts call. The host sets
// the keys and the mouse; a key or button that goes down counts as down from the next frame on.
// The screen is a fixed 1080 pixels high.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { UpArrow, DownArrow, W, S }

    public enum TouchPhase { Began }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static bool mouseHeld, mouseWasHeld;
        internal static bool mouseWentDown;
        public static Vector3 mousePosition;

        public static bool mousePresent => true;
        /// <summary>
        /// Fixed to false here, so touch input never appears. Unity reports whether the device
        /// supports touch.
        /// </summary>
        public static bool touchSupported => false;
        public static Touch[] touches => new Touch[0];

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKey(KeyCode key) => held.Contains(key);
        /// <summary>
        /// Only button 0 can read as held here. Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;

        public static void SetKey(KeyCode key, bool isHeld)
        {
            if (isHeld && held.Add(key))
                pressed.Add(key);
            else if (!isHeld)
                held.Remove(key);
        }

        public static void SetMouseButton(bool isHeld) => mouseHeld = isHeld;

        internal static void NextFrame()
        {
            down = pressed;
            pressed = new HashSet<KeyCode>();
            mouseWentDown = mouseHeld && !mouseWasHeld;
            mouseWasHeld = mouseHeld;
        }

        internal static void Reset()
        {
            held.Clear();
            pressed.Clear();
            down.Clear();
            mouseHeld = mouseWasHeld = mouseWentDown = false;
        }
    }

    public class Camera : Behaviour
    {
        const float ScreenHeight = 1080;
        public float orthographicSize = 5;
        public float aspect = 16f / 9;

        // The scene's first camera.
        public static Camera main => Engine.Live<Camera>().FirstOrDefault();

        float UnitsPerPixel => 2 * orthographicSize / ScreenHeight;
        Vector2 ScreenCenter => new Vector2(ScreenHeight * aspect / 2, ScreenHeight / 2);

        /// <summary>
        /// The result's z is always 0 here. In Unity it depends on the given z and the camera's
        /// position.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => (Vector2)transform.position + ((Vector2)position - ScreenCenter) * UnitsPerPixel;

        public Vector3 WorldToScreenPoint(Vector3 position) => ScreenCenter + ((Vector2)position - (Vector2)transform.position) * (1 / UnitsPerPixel);
    }
}
