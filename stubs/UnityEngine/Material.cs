// Stand-in for the Unity engine: a material, only its colour.
namespace UnityEngine;

public class Material : Object
{
    public Color color = Color.white;
}
