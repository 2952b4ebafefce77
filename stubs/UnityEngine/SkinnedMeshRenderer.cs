// Stand-in for the Unity engine: a skinned mesh's renderer.
namespace UnityEngine;

public class SkinnedMeshRenderer : Renderer
{
}
