// Stand-in for the Unity engine: the pointer, the Escape key, the screen and the orthographic
// main camera. The host sets the input through Engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode
    {
        Escape = 27
    }

    public static class Input
    {
        internal static bool button, down, up;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        // In screen pixels.
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButton(int button) => button == 0 && Input.button;

        // Down and Up are true in one frame only.
        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Screen
    {
        public static int width => 1920;
        public static int height => 1080;
    }

    // Centred on the world origin: the screen spans x ±8.89 and y ±5 world units.
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public float orthographicSize = 5f;

        float unitsPerPixel => orthographicSize / (Screen.height / 2f);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3((position.x - Screen.width / 2f) * unitsPerPixel, (position.y - Screen.height / 2f) * unitsPerPixel, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x / unitsPerPixel + Screen.width / 2f, position.y / unitsPerPixel + Screen.height / 2f, position.z);
        }
    }
}
