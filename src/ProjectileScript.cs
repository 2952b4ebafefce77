using UnityEngine;

/// <summary>
/// A shot in flight: flies at 60 units per second and is gone after 2 seconds.
/// </summary>
class ProjectileScript : MonoBehaviour
{
    private const float speed = 60;
    private const float lifetime = 2;

    public Projectile projectile;
    private float age;

    private void Update()
    {
        transform.position += projectile.Direction * speed * Time.deltaTime;
        age += Time.deltaTime;
        if (age >= lifetime) Destroy(gameObject);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag != projectile.TargetTag) return;
        if (!projectile.OnHit(other.gameObject, transform.position)) Destroy(gameObject);
    }
}
