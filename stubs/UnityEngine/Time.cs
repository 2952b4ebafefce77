// Stand-in for the Unity engine: the frame's length and the time since the start.
namespace UnityEngine;

public static class Time
{
    public static float deltaTime { get; internal set; }

    public static float time => (float)Engine.clock;
}
