// Stand-in for the Unity engine: rays and spheres against the colliders' boxes.
using System.Linq;

namespace UnityEngine;

public static class Physics
{
    // The nearest box that the ray hits, and the point.
    public static bool Raycast(Ray ray, out RaycastHit hit)
    {
        hit = new RaycastHit();
        var nearest = float.PositiveInfinity;
        foreach (var collider in Engine.Live<Collider>())
        {
            if (collider.Hit(ray, out var distance) && distance < nearest)
            {
                nearest = distance;
                hit.point = ray.origin + ray.direction * distance;
            }
        }
        return nearest < float.PositiveInfinity;
    }

    public static Collider[] OverlapSphere(Vector3 position, float radius) => Engine.Live<Collider>().Where(collider => collider.Distance(position) <= radius).ToArray();
}
