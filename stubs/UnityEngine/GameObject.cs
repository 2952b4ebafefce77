// Stand-in for the Unity engine: an object of the scene with its components.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

/// <summary>
/// Holds a named, tagged object's components, joins Engine's scene on construction, and clones or
/// marks destroyed whole child trees.
/// </summary>
public class GameObject : Object
{
    internal readonly List<Component> components = new List<Component>();
    internal bool destroyed;

    // A new object joins the scene.
    public GameObject(string name)
    {
        this.name = name;
        transform = Attach(new Transform());
        Engine.Add(this);
    }

    public string tag { get; set; } = "Untagged";

    public Transform transform { get; }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = Attach(new T());
        (component as MonoBehaviour)?.Call("Awake");
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    // The object itself first, then its children.
    public T GetComponentInChildren<T>()
    {
        var found = GetComponent<T>();
        foreach (var child in transform.children)
        {
            if (found != null) break;
            found = child.gameObject.GetComponentInChildren<T>();
        }
        return found;
    }

    public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(gameObject => gameObject.name == name);

    public static GameObject FindWithTag(string tag) => Engine.Objects.FirstOrDefault(gameObject => gameObject.tag == tag);

    public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

    public static GameObject CreatePrimitive(PrimitiveType type)
    {
        var primitive = new GameObject(type.ToString());
        primitive.AddComponent<MeshRenderer>();
        // Every primitive gets a BoxCollider here, a sphere included, whereas Unity gives a sphere
        // a SphereCollider.
        primitive.AddComponent<BoxCollider>();
        return primitive;
    }

    internal void MarkDestroyed()
    {
        destroyed = true;
        foreach (var child in transform.children)
        {
            child.gameObject.MarkDestroyed();
        }
    }

    // Copies the object with its children and components into the scene, then wakes its scripts.
    internal GameObject Clone()
    {
        var clone = new GameObject(name) { tag = tag };
        clone.transform.localPosition = transform.localPosition;
        clone.transform.localScale = transform.localScale;
        clone.transform.rotation = transform.rotation;
        foreach (var component in components.Where(component => component != transform))
        {
            clone.Attach(component.Clone());
        }
        foreach (var child in transform.children)
        {
            child.gameObject.Clone().transform.Attach(clone.transform);
        }
        foreach (var behaviour in clone.components.OfType<MonoBehaviour>())
        {
            behaviour.Call("Awake");
        }
        return clone;
    }

    private T Attach<T>(T component) where T : Component
    {
        component.gameObject = this;
        components.Add(component);
        return component;
    }
}
