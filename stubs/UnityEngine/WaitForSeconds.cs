// Stand-in for the Unity engine: a coroutine yields this to wait for a time.
namespace UnityEngine;

public sealed class WaitForSeconds
{
    internal readonly float seconds;

    public WaitForSeconds(float seconds) => this.seconds = seconds;
}
