// Stand-in for the Unity engine: a collider that moves its transform, with no collisions.
namespace UnityEngine;

public class CharacterController : Collider
{
    public void Move(Vector3 motion) => transform.position += motion;
}
