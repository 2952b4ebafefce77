// Stand-in for the Unity engine: a sound, only its name.
namespace UnityEngine;

public class AudioClip : Object
{
}
