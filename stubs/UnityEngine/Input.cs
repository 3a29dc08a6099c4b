// Stand-in for the Unity engine: input, screen, immediate-mode GUI and PlayerPrefs, set and read
// through by the host program in place of a device.
using System.Collections.Generic;

namespace UnityEngine;

public enum KeyCode { Escape = 27, Mouse0 = 323 }

public struct Touch
{
    public Vector3 position;
}

public static class Input
{
    public static Vector3 mousePosition;
    public static Touch[] touches = new Touch[0];
    public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
    static Vector3 mouseDelta, lastMouse;

    public static int touchCount { get { return touches.Length; } }
    public static bool GetKey(KeyCode key) { return held.Contains(key); }

    // "Mouse X" and "Mouse Y" are the mouse movement since the last frame.
    public static float GetAxis(string axisName) { return axisName == "Mouse X" ? mouseDelta.x : axisName == "Mouse Y" ? mouseDelta.y : 0; }

    internal static void NextFrame()
    {
        mouseDelta = mousePosition - lastMouse;
        lastMouse = mousePosition;
    }
}

public static class Screen
{
    public static int width, height;
}

public class GUISkin : Object { }

public static class GUI
{
    public static GUISkin skin;

    // True while the left button is held inside position, whose y counts from the top.
    public static bool Button(Rect position, string text)
    {
        float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
        return Input.GetKey(KeyCode.Mouse0) && x >= position.x && x <= position.x + position.width
            && y >= position.y && y <= position.y + position.height;
    }
}

// Kept in memory for the run.
public static class PlayerPrefs
{
    static readonly Dictionary<string, int> values = new Dictionary<string, int>();

    public static int GetInt(string key)
    {
        int value;
        values.TryGetValue(key, out value);
        return value;
    }

    public static void SetInt(string key, int value) { values[key] = value; }
}
