/*
 * Maps each ProjectileTypes value to its mana cost and to a new projectile instance; both switches
 * throw for any value they don't list.
 */
using System;
using UnityEngine;

static class ProjectileFactory
{
    public static ProjectileTypes GetRandomProjectileType()
    {
        var values = Enum.GetValues(typeof(ProjectileTypes));
        // Integer Random.Range excludes its upper bound, so with the extra -1 the index runs from
        // 0 to Length - 2 and the last declared value is never picked.
        return (ProjectileTypes)values.GetValue(UnityEngine.Random.Range(0, values.Length - 1));
    }

    public static float GetManaCost(ProjectileTypes type)
    {
        switch (type)
        {
            case ProjectileTypes.Normal:
                // A negative cost means that firing this type adds mana in PlayerController.
                return -10;
            case ProjectileTypes.Piercing:
                return 40;
            case ProjectileTypes.Triple:
                return 30;
            case ProjectileTypes.Exploding:
                return 100;
            case ProjectileTypes.Knockback:
                return 60;
            case ProjectileTypes.Enemy:
                return 0;
            default:
                throw new Exception("Invalid projectile type.");
        }
    }

    /// <summary>
    /// Each call returns a fresh projectile; Character.Attack then sets its position and direction
    /// and launches it.
    /// </summary>
    public static Projectile GetProjectile(ProjectileTypes projectileType)
    {
        switch (projectileType)
        {
            case ProjectileTypes.Normal:
                return new BasicProjectile();
            case ProjectileTypes.Piercing:
                return new PiercingProjectile();
            case ProjectileTypes.Triple:
                return new TripleProjectile();
            case ProjectileTypes.Exploding:
                return new ExplosiveProjectile();
            case ProjectileTypes.Knockback:
                return new KnockBackProjectile();
            case ProjectileTypes.Enemy:
                return new EnemyProjectile();
            default:
                throw new Exception("Invalid projectile type.");
        }
    }
}
