// Stand-in for the Unity engine: float maths.
using System;

namespace UnityEngine;

public static class Mathf
{
    public const float PI = (float)Math.PI;

    public static float Sin(float f) => (float)Math.Sin(f);

    public static float Cos(float f) => (float)Math.Cos(f);

    public static float Abs(float f) => Math.Abs(f);

    // 1 for zero and above, else -1.
    public static float Sign(float f) => f >= 0 ? 1 : -1;

    public static float Max(float a, float b) => Math.Max(a, b);

    public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
}
