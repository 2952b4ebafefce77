// Stand-in for the Unity engine: there is no sound device, so a clip played prints its name and point.
using System;

namespace UnityEngine;

public class AudioSource : Component
{
    public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("sound " + clip.name + " at " + position);
}
