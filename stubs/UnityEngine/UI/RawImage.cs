// Stand-in for the Unity engine: a UI image showing a texture.
namespace UnityEngine.UI;

public class RawImage : Component
{
    public Texture2D texture;
}
