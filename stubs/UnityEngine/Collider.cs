// Stand-in for the Unity engine: every collider is a box centred on its transform and sized by its
// localScale.
using System;

namespace UnityEngine;

/// <summary>
/// Tests its box for overlap, for distance to a point and for where a ray enters it; the box
/// ignores rotation, whereas Unity colliders turn with their transform.
/// </summary>
public class Collider : Component
{
    private Vector3 Min => transform.position - transform.localScale * 0.5f;

    private Vector3 Max => transform.position + transform.localScale * 0.5f;

    internal bool Overlaps(Collider other)
    {
        Vector3 min = Min, max = Max, otherMin = other.Min, otherMax = other.Max;
        for (var axis = 0; axis < 3; axis++)
        {
            if (min[axis] >= otherMax[axis] || otherMin[axis] >= max[axis]) return false;
        }
        return true;
    }

    internal float Distance(Vector3 point)
    {
        Vector3 min = Min, max = Max;
        var closest = new Vector3(Math.Clamp(point.x, min.x, max.x), Math.Clamp(point.y, min.y, max.y), Math.Clamp(point.z, min.z, max.z));
        return Vector3.Distance(closest, point);
    }

    // Where along the ray it enters the box, if it does.
    internal bool Hit(Ray ray, out float distance)
    {
        Vector3 min = Min, max = Max;
        float near = 0, far = float.PositiveInfinity;
        for (var axis = 0; axis < 3; axis++)
        {
            float origin = ray.origin[axis], direction = ray.direction[axis];
            if (direction == 0)
            {
                if (origin < min[axis] || origin > max[axis]) far = -1;
                continue;
            }
            float first = (min[axis] - origin) / direction, second = (max[axis] - origin) / direction;
            near = Math.Max(near, Math.Min(first, second));
            far = Math.Min(far, Math.Max(first, second));
        }
        distance = near;
        return near <= far;
    }
}
