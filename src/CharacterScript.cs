/*
 * Unity entry point for a character object: Start builds a PlayerCharacter or EnemyCharacter from
 * the serialized type, and Update and GiveDamage then forward to it.
 */
using System;
using UnityEngine;

class CharacterScript : MonoBehaviour
{
    [SerializeField]
    private CharacterType characterType;

    private Character character;

    private void Start()
    {
        switch (characterType)
        {
            case CharacterType.Player:
                character = new PlayerCharacter(this.gameObject);
                break;
            case CharacterType.Enemy:
                character = new EnemyCharacter(this.gameObject);
                break;
            default:
                // Any other type value fails here at Start, which leaves character null.
                throw new NotImplementedException();
        }
    }

    private void Update()
    {
        character.Update();
    }

    public void GiveDamage(float damage)
    {
        character.GiveDamage(damage);
    }
}
