using UnityEngine;

class PiercingProjectile : Projectile
{
    /// <summary>
    /// Hurts each enemy it passes and flies on.
    /// </summary>
    public override bool OnHit(GameObject target, Vector3 shotPosition)
    {
        Damage(target, 30);
        return true;
    }
}
