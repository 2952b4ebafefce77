// Stand-in for the Unity engine: the shapes CreatePrimitive makes.
namespace UnityEngine;

public enum PrimitiveType
{
    Sphere,
    Cube
}
