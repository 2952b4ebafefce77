// Stand-in for the Unity engine: the base of what the engine holds, with Destroy and Instantiate.
namespace UnityEngine;

public class Object
{
    public string name;

    // Marks a GameObject and its children; they leave the scene at the end of the frame.
    public static void Destroy(Object obj) => ((GameObject)obj).MarkDestroyed();

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        var clone = ((GameObject)(Object)original).Clone();
        clone.name = original.name + "(Clone)";
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        return (T)(Object)clone;
    }
}
