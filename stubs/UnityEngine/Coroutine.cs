// Stand-in for the Unity engine: a running coroutine; it ends with its object.
using System.Collections;

namespace UnityEngine;

public sealed class Coroutine
{
    internal readonly MonoBehaviour owner;
    private readonly IEnumerator routine;
    private int resumeFrame;
    private double resumeTime;

    internal Coroutine(MonoBehaviour owner, IEnumerator routine)
    {
        this.owner = owner;
        this.routine = routine;
    }

    internal bool Due => Engine.frame >= resumeFrame && Engine.clock >= resumeTime;

    // Runs the routine up to its next yield: null waits a frame, WaitForSeconds its time. False once
    // the routine has ended.
    internal bool Advance()
    {
        if (!routine.MoveNext()) return false;
        resumeFrame = Engine.frame + 1;
        resumeTime = routine.Current is WaitForSeconds wait ? Engine.clock + wait.seconds : 0;
        return true;
    }
}
