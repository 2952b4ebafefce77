/*
 * Hurts the target by 20, then the shot is destroyed.
 */
using UnityEngine;

class BasicProjectile : Projectile
{
    public override bool OnHit(GameObject target, Vector3 shotPosition)
    {
        Damage(target, 20);
        return false;
    }
}
