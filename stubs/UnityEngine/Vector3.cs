// Stand-in for the Unity engine: a point or direction in space.
using System;
using System.Globalization;

namespace UnityEngine;

/// <summary>
/// A point or direction with Unity's arithmetic; the indexer gives z for any index other than 0 or
/// 1, where Unity throws.
/// </summary>
public struct Vector3
{
    public float x;
    public float y;
    public float z;

    public Vector3(float x, float y, float z)
    {
        this.x = x;
        this.y = y;
        this.z = z;
    }

    public static Vector3 zero => new Vector3(0, 0, 0);

    public static Vector3 one => new Vector3(1, 1, 1);

    public static Vector3 up => new Vector3(0, 1, 0);

    public float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;

    public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

    // A zero vector stays zero.
    public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : zero;

    public void Normalize() => this = normalized;

    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

    // t is kept between 0 and 1.
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

    public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
}
