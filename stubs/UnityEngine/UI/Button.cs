// Stand-in for the Unity engine: a UI button, only whether it can be pressed.
namespace UnityEngine.UI;

public class Button : Component
{
    public bool interactable = true;
}
