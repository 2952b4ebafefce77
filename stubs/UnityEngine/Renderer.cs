// Stand-in for the Unity engine: draws nothing, but holds materials; a copy gets its own materials.
using System.Linq;

namespace UnityEngine;

public class Renderer : Component
{
    public Material[] materials = { new Material() };

    public Material material => materials[0];

    internal override Component Clone()
    {
        var clone = (Renderer)base.Clone();
        clone.materials = materials.Select(material => new Material { color = material.color }).ToArray();
        return clone;
    }
}
