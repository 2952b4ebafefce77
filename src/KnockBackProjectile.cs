using UnityEngine;

class KnockBackProjectile : Projectile
{
    /// <summary>
    /// Pushes the enemy 15 units along the shot.
    /// </summary>
    public override bool OnHit(GameObject target, Vector3 shotPosition)
    {
        Damage(target, 20);
        target.transform.position += Direction * 15;
        return false;
    }
}
