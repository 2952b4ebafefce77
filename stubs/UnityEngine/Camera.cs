// Stand-in for the Unity engine: the camera; its screen is a plain top-down mapping.
namespace UnityEngine;

public class Camera : Component
{
    // The camera on the object tagged MainCamera.
    public static Camera main => GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>();

    // Mouse (x, y) is a ray from the camera's height straight down onto world (x, z).
    public Ray ScreenPointToRay(Vector3 position) => new Ray(new Vector3(position.x, transform.position.y, position.y), new Vector3(0, -1, 0));
}
