/// <summary>
/// Enemy stays last, so GetRandomProjectileType never picks it.
/// </summary>
enum ProjectileTypes
{
    Normal,
    Piercing,
    Triple,
    Exploding,
    Knockback,
    Enemy
}
