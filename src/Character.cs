/*
 * Shared base for player and enemy characters. A subclass constructor must assign controller;
 * after that, each Update asks the controller to read input or run AI, and the controller drives
 * the character back through LookInDirection, MoveInDirection and Attack. Damage lowers health and
 * calls the subclass's Kill once health reaches zero or below.
 */
using System;
using UnityEngine;

abstract class Character : ExtendedGameObject, ICharacter, IControlleableCharacter
{
    protected ICharacterController controller;
    protected ResourceManager health;
    protected float forceMultiplier = 1;

    public Character(GameObject characterObject, ProjectileTypes standardProjectileType) : base(characterObject)
    {
        ProjectileType = standardProjectileType;
        health = new ResourceManager(120, 5);
    }

    public ProjectileTypes ProjectileType { get; set; }

    public virtual void Update()
    {
        if (controller == null) throw new Exception("Controller must be set first.");
        controller.HandleInput();
    }

    public void Attack(ProjectileTypes type)
    {
        var projectile = ProjectileFactory.GetProjectile(type);
        projectile.Position = Position;
        projectile.Direction = gameObject.transform.forward;

        projectile.Launch();
    }

    public void LookInDirection(Vector3 direction)
    {
        gameObject.transform.LookAt(Position + direction);
    }

    public void MoveInDirection(Vector3 direction)
    {
        // Speed is 70 units per second times forceMultiplier, so the player at 1 moves 70 and an
        // enemy at 0.8 moves 56; a zero direction stays zero after normalizing.
        gameObject.GetComponent<CharacterController>().Move(direction.normalized * forceMultiplier * Time.deltaTime * 70);
    }

    public void GiveDamage(float damage)
    {
        health.Value -= damage;
        if (health.Value <= 0) Kill();
    }

    protected abstract void Kill();

    Vector3 IControlleableCharacter.Position => Position;

    GameObject IControlleableCharacter.gameObject => gameObject;
}
