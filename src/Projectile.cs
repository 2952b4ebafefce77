using UnityEngine;

/// <summary>
/// A shot: Launch makes a sphere at Position that flies along Direction; OnHit says what touching a
/// target does.
/// </summary>
abstract class Projectile
{
    public Vector3 Position { get; set; }

    public Vector3 Direction { get; set; }

    /// <summary>
    /// Player shots hurt only enemies.
    /// </summary>
    public virtual string TargetTag
    {
        get { return "Enemy"; }
    }

    public virtual void Launch()
    {
        var shot = GameObject.CreatePrimitive(PrimitiveType.Sphere);
        shot.transform.position = Position;
        shot.AddComponent<ProjectileScript>().projectile = this;
    }

    /// <summary>
    /// Returns whether the shot flies on.
    /// </summary>
    public abstract bool OnHit(GameObject target, Vector3 shotPosition);

    protected static void Damage(GameObject target, float damage)
    {
        target.GetComponent<CharacterScript>().GiveDamage(damage);
    }
}
