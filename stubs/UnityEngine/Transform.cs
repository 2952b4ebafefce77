// Stand-in for the Unity engine: position, scale and rotation; a child's localPosition is relative to
// its parent's position, so children follow their parent.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
    internal readonly List<Transform> children = new List<Transform>();
    private Transform parentTransform;

    public Vector3 localPosition { get; set; }

    public Vector3 localScale { get; set; } = Vector3.one;

    public Quaternion rotation { get; set; } = Quaternion.identity;

    public Vector3 position
    {
        get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
        set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
    }

    public Vector3 forward => rotation * new Vector3(0, 0, 1);

    // Setting the parent keeps the world position.
    public Transform parent
    {
        get { return parentTransform; }
        set
        {
            var world = position;
            Attach(value);
            position = world;
        }
    }

    public int childCount => children.Count;

    public Transform GetChild(int index) => children[index];

    public void LookAt(Vector3 worldPosition)
    {
        var direction = worldPosition - position;
        if (direction.magnitude == 0) return;
        var pitch = -Math.Asin(direction.y / direction.magnitude) * 180 / Math.PI;
        var yaw = Math.Atan2(direction.x, direction.z) * 180 / Math.PI;
        rotation = Quaternion.Euler((float)pitch, (float)yaw, 0);
    }

    // Moves this transform under newParent, keeping its localPosition.
    internal void Attach(Transform newParent)
    {
        parentTransform?.children.Remove(this);
        parentTransform = newParent;
        newParent?.children.Add(this);
    }
}
