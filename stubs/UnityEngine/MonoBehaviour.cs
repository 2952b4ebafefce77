// Stand-in for the Unity engine: a script; the engine calls its Awake, Start, Update and
// OnTriggerEnter by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class MonoBehaviour : Component
{
    private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

    internal bool started;

    // Runs the routine at once up to its first yield; the engine resumes it from then on.
    public Coroutine StartCoroutine(IEnumerator routine)
    {
        var coroutine = new Coroutine(this, routine);
        if (coroutine.Advance()) Engine.coroutines.Add(coroutine);
        return coroutine;
    }

    internal MethodInfo Message(string name)
    {
        var key = (GetType(), name);
        if (!messages.TryGetValue(key, out var method)) messages[key] = method = GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        return method;
    }

    internal void Call(string name, params object[] arguments) => Message(name)?.Invoke(this, arguments);

    internal override Component Clone()
    {
        var clone = (MonoBehaviour)base.Clone();
        clone.started = false;
        return clone;
    }
}
