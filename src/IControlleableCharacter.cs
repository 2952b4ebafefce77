using UnityEngine;

/// <summary>
/// What a controller steers: it turns, moves and attacks the character.
/// </summary>
interface IControlleableCharacter
{
    Vector3 Position { get; }

    GameObject gameObject { get; }

    ProjectileTypes ProjectileType { get; set; }

    void LookInDirection(Vector3 direction);

    void MoveInDirection(Vector3 direction);

    void Attack(ProjectileTypes type);
}
