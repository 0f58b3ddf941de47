// Stand-in for the Unity engine's keyboard, frame clock and saved preferences.
using System.Collections.Generic;

namespace UnityEngine;

public enum KeyCode
{
    UpArrow, DownArrow, LeftArrow, RightArrow, W, A, S, D, O, P
}

public static class Input
{
    static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();

    // Starts a frame with these keys held.
    public static void SetKeys(IEnumerable<KeyCode> keys)
    {
        last = held;
        held = new HashSet<KeyCode>(keys);
    }

    public static bool GetKey(KeyCode key) => held.Contains(key);
    public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
}

public static class Time
{
    /// <summary>
    /// A settable field here that nothing advances; in Unity deltaTime is read-only and measured
    /// each frame.
    /// </summary>
    public static float deltaTime;
}

public static class PlayerPrefs
{
    static readonly Dictionary<string, float> floats = new Dictionary<string, float>();
    public static void SetFloat(string key, float value) => floats[key] = value;
    public static float GetFloat(string key) => floats.TryGetValue(key, out float value) ? value : 0;
}
