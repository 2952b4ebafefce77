// Stand-in for the Unity engine: a mesh's renderer.
namespace UnityEngine;

public class MeshRenderer : Renderer
{
}
