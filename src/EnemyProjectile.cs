using UnityEngine;

class EnemyProjectile : Projectile
{
    /// <summary>
    /// Enemy shots hurt only the player.
    /// </summary>
    public override string TargetTag
    {
        get { return "Player"; }
    }

    public override bool OnHit(GameObject target, Vector3 shotPosition)
    {
        Damage(target, 10);
        return false;
    }
}
