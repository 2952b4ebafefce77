// Stand-in for the Unity engine: a UI slider, only its value and maximum.
namespace UnityEngine.UI;

public class Slider : Component
{
    public float value;
    public float maxValue = 1;
}
