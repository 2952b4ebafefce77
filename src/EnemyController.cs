/*
 * Enemy AI, run once per frame from Character.Update: it faces the player, chases while farther
 * than 60 units and stands still otherwise, and fires on a one-second timer only while within that
 * range.
 */
using UnityEngine;

class EnemyController : ICharacterController
{
    private const float maxAttackDistance = 60;
    private const float cooldown = 1;

    private IControlleableCharacter character;
    private GameObject player;

    public Animator anim;
    private float currentCooldown;

    public EnemyController(IControlleableCharacter character)
    {
        this.character = character;
        anim = character.gameObject.GetComponent<Animator>();
        // The player is looked up only once, here, so an object tagged Player must exist when the
        // enemy is created.
        player = GameObject.FindWithTag("Player");
    }

    public void HandleInput()
    {
        HandlePathFinding();
        HandleAttacking();
    }

    private void HandlePathFinding()
    {
        character.LookInDirection(player.transform.position - character.Position);
        if (Vector3.Distance(character.Position, player.transform.position) > maxAttackDistance)
        {
            anim.SetBool("IsFollowing", true);
            character.MoveInDirection(player.transform.position - character.Position);
        }
        else
        {
            anim.SetBool("IsFollowing", false);
        }
    }

    private void HandleAttacking()
    {
        // The timer stops rising once it reaches one second, so an enemy that waited out of range
        // fires on the first frame it comes within range.
        if (currentCooldown < cooldown)
        {
            currentCooldown += Time.deltaTime;
            return;
        }

        if (Vector3.Distance(character.Position, player.transform.position) > maxAttackDistance) return;

        currentCooldown = 0;
        var direction = player.transform.position - character.Position;
        direction.y = 0;
        character.LookInDirection(direction);
        character.Attack(character.ProjectileType);
    }
}
