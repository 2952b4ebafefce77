using UnityEngine;

/// <summary>
/// Keeps the camera at the offset it starts with from the player, and shakes it on demand.
/// </summary>
public class CameraScript : MonoBehaviour
{
    private Transform player;
    private Vector3 offset;
    private float shake;
    private float decay;

    void Start()
    {
        player = GameObject.FindWithTag("Player").transform;
        offset = transform.position - player.position;
    }

    void Update()
    {
        transform.position = player.position + offset + Random.insideUnitSphere * shake;
        shake = Mathf.Max(0, shake - decay * Time.deltaTime);
    }

    /// <summary>
    /// Shakes by up to magnitude units, shrinking by decay units per second.
    /// </summary>
    public void ShakeShake(float magnitude, float decay)
    {
        shake = magnitude;
        this.decay = decay;
    }
}
