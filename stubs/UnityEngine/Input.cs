// Stand-in for the Unity engine: keys and the mouse, as the host sets them through Engine.
using System.Collections.Generic;

namespace UnityEngine;

public static class Input
{
    internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
    internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

    public static Vector3 mousePosition { get; internal set; }

    public static bool anyKeyDown => down.Count > 0;

    public static bool GetKey(KeyCode key) => held.Contains(key);

    // True only in the frame the key went down.
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
}
