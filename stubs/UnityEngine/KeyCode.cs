// Stand-in for the Unity engine: keys and mouse buttons.
namespace UnityEngine;

public enum KeyCode
{
    A, D, K, S, W, Alpha1, Alpha2, Alpha3, Alpha4, Space, Return, Escape, Mouse0, Mouse1
}
