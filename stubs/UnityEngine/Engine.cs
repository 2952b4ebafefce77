// Stand-in for the Unity engine: the host's part, not Unity's API. It holds the scene, the registered
// assets and scene builders, and runs frames: Start, triggers, Update, coroutines, then destruction
// and a requested scene load.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public static class Engine
{
    internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
    internal static int frame;
    internal static double clock;

    private static readonly List<GameObject> objects = new List<GameObject>();
    private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
    private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
    private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
    private static string sceneToLoad;

    public static string Scene { get; private set; }

    public static IEnumerable<GameObject> Objects => objects;

    public static void Step(float deltaTime)
    {
        frame++;
        clock += deltaTime;
        Time.deltaTime = deltaTime;
        foreach (var behaviour in Live<MonoBehaviour>().Where(behaviour => !behaviour.started))
        {
            behaviour.started = true;
            if (!behaviour.gameObject.destroyed) behaviour.Call("Start");
        }
        Triggers();
        foreach (var behaviour in Live<MonoBehaviour>().Where(behaviour => behaviour.started))
        {
            if (!behaviour.gameObject.destroyed) behaviour.Call("Update");
        }
        foreach (var coroutine in coroutines.ToList())
        {
            if (coroutine.owner.gameObject.destroyed || coroutine.Due && !coroutine.Advance()) coroutines.Remove(coroutine);
        }
        Input.down.Clear();
        foreach (var gone in objects.Where(gameObject => gameObject.destroyed))
        {
            gone.transform.Attach(null);
        }
        objects.RemoveAll(gameObject => gameObject.destroyed);
        if (sceneToLoad != null) LoadScene(sceneToLoad);
    }

    public static void Press(KeyCode key)
    {
        if (Input.held.Add(key)) Input.down.Add(key);
    }

    public static void Release(KeyCode key) => Input.held.Remove(key);

    public static void PointMouse(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);

    // An asset is not in the scene, so its scripts don't run.
    public static void RegisterAsset(string path, Object asset)
    {
        assets[path] = asset;
        if (asset is GameObject gameObject) LeaveScene(gameObject);
    }

    public static void RegisterScene(string name, Action build) => scenes[name] = build;

    // Destroys every object of the scene, then builds the scene registered under name.
    public static void LoadScene(string name)
    {
        ClearScene();
        Scene = name;
        scenes[name]();
    }

    // Clears the scene, the assets and the input between tests.
    public static void Reset()
    {
        ClearScene();
        Scene = null;
        assets.Clear();
        scenes.Clear();
        Input.held.Clear();
        Input.down.Clear();
        Input.mousePosition = Vector3.zero;
    }

    internal static void Add(GameObject gameObject) => objects.Add(gameObject);

    internal static Object Asset(string path) => assets.TryGetValue(path, out var asset) ? asset : null;

    internal static void RequestScene(string name) => sceneToLoad = name;

    // The components of the objects that are not destroyed.
    internal static List<T> Live<T>() => objects.Where(gameObject => !gameObject.destroyed).SelectMany(gameObject => gameObject.components.OfType<T>()).ToList();

    private static void ClearScene()
    {
        objects.ForEach(gameObject => gameObject.destroyed = true);
        objects.Clear();
        coroutines.Clear();
        touching.Clear();
        sceneToLoad = null;
    }

    private static void LeaveScene(GameObject gameObject)
    {
        objects.Remove(gameObject);
        foreach (var child in gameObject.transform.children)
        {
            LeaveScene(child.gameObject);
        }
    }

    // Only colliders whose object has an OnTriggerEnter script are checked against the rest; both
    // objects hear of a pair in the frame it begins to overlap.
    private static void Triggers()
    {
        var colliders = Live<Collider>();
        var overlapping = new HashSet<(Collider, Collider)>();
        foreach (var collider in colliders.Where(collider => collider.gameObject.components.OfType<MonoBehaviour>().Any(behaviour => behaviour.Message("OnTriggerEnter") != null)))
        {
            foreach (var other in colliders)
            {
                if (other.gameObject != collider.gameObject && !overlapping.Contains((other, collider)) && collider.Overlaps(other)) overlapping.Add((collider, other));
            }
        }
        foreach (var (first, second) in overlapping)
        {
            if (touching.Contains((first, second)) || touching.Contains((second, first))) continue;
            Send(first, second);
            Send(second, first);
        }
        touching = overlapping;
    }

    private static void Send(Collider receiver, Collider other)
    {
        if (receiver.gameObject.destroyed || other.gameObject.destroyed) return;
        foreach (var behaviour in receiver.gameObject.components.OfType<MonoBehaviour>().ToList())
        {
            behaviour.Call("OnTriggerEnter", other);
        }
    }
}
