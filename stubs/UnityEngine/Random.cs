// Stand-in for the Unity engine: random numbers, seedable for tests.
namespace UnityEngine;

public static class Random
{
    private static System.Random generator = new System.Random();

    // A point inside the sphere of radius 1.
    public static Vector3 insideUnitSphere
    {
        get
        {
            Vector3 point;
            do
            {
                point = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
            }
            while (point.magnitude > 1);
            return point;
        }
    }

    public static void InitState(int seed) => generator = new System.Random(seed);

    // The top is left out.
    public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);

    // The top is included.
    public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)(generator.Next() / (double)(int.MaxValue - 1)) * (maxInclusive - minInclusive);
}
