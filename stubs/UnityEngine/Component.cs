// Stand-in for the Unity engine: a part of a GameObject.
namespace UnityEngine;

/// <summary>
/// Passes transform, tag and component lookups through to its GameObject.
/// </summary>
public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform => gameObject.transform;

    public string tag
    {
        get { return gameObject.tag; }
        set { gameObject.tag = value; }
    }

    public T GetComponent<T>() => gameObject.GetComponent<T>();

    public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

    internal virtual Component Clone() => (Component)MemberwiseClone();
}
