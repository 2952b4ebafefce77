using UnityEngine;

class ExplosiveProjectile : Projectile
{
    private const float radius = 20;

    /// <summary>
    /// Explodes at its first hit, hurting every enemy within the radius.
    /// </summary>
    public override bool OnHit(GameObject target, Vector3 shotPosition)
    {
        foreach (var collider in Physics.OverlapSphere(shotPosition, radius))
        {
            if (collider.tag == TargetTag) Damage(collider.gameObject, 60);
        }
        return false;
    }
}
