// Stand-in for the Unity engine: what the host registered under a path, else null.
namespace UnityEngine;

public static class Resources
{
    public static T Load<T>(string path) where T : Object
    {
        return Engine.Asset(path) as T;
    }
}
