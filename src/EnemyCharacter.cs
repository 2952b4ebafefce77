/*
 * Enemy variant that is AI-controlled, moves at 0.8 of base speed, fires enemy projectiles and
 * destroys its object on death.
 */
using UnityEngine;

class EnemyCharacter : Character
{
    public EnemyCharacter(GameObject characterObject) : base(characterObject, ProjectileTypes.Enemy)
    {
        controller = new EnemyController(this);
        forceMultiplier = 0.8f;
    }

    protected override void Kill()
    {
        GameObject.Destroy(this.gameObject);
    }
}
