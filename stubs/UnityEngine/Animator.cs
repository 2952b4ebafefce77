// Stand-in for the Unity engine: plays nothing, but keeps the values set on it.
using System.Collections.Generic;

namespace UnityEngine;

public class Animator : Component
{
    private Dictionary<string, bool> bools = new Dictionary<string, bool>();

    public void SetBool(string name, bool value) => bools[name] = value;

    internal override Component Clone()
    {
        var clone = (Animator)base.Clone();
        clone.bools = new Dictionary<string, bool>(bools);
        return clone;
    }
}
