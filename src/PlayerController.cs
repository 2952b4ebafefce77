/*
 * Reads player input once per frame, in this order: refresh the mana bar, face the mouse, move,
 * switch the special ability, then attack. Special attacks spend mana from a bar bound to
 * ManaSlider, and switching also highlights the matching UI button through ButtonScript.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

class PlayerController : ICharacterController
{
    private const KeyCode upKey = KeyCode.W, downKey = KeyCode.S, leftKey = KeyCode.A, rightKey = KeyCode.D;
    private const KeyCode tripleKey = KeyCode.Alpha1, knockbackKey = KeyCode.Alpha2, piercingKey = KeyCode.Alpha3, explodingKey = KeyCode.Alpha4;
    private const KeyCode primaryAttackKey = KeyCode.Mouse0, secondaryAttackKey = KeyCode.Mouse1;

    private IControlleableCharacter character;
    private AudioSource source;
    private ResourceBar manaBar;
    /// <summary>
    /// Directions are diagonal in world space; W maps to (1,0,1) normalized, about (0.71, 0, 0.71).
    /// </summary>
    private IDictionary<KeyCode, Vector3> moveDirections = new Dictionary<KeyCode, Vector3> {
    { upKey, new Vector3(1, 0, 1).normalized },
    { downKey, new Vector3(-1, 0, -1).normalized},
    { leftKey, new Vector3(-1, 0, 1).normalized },
    { rightKey, new Vector3(1, 0, -1).normalized }
    };

    public PlayerController(IControlleableCharacter character)
    {
        this.character = character;
        Slider bar = GameObject.Find("ManaSlider").GetComponent<Slider>();

        manaBar = new ResourceBar(new ResourceManager(100, 20), bar);
        manaBar.Value = manaBar.Max;
    }

    public void HandleInput()
    {
        manaBar.Update();
        HandleCharacterRotation();
        HandleCharacterMovement();
        HandleAbilitySwitching();
        HandleAttacking();
    }

    private void HandleCharacterRotation()
    {
        var ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        // If the ray hits nothing, the character keeps its current facing.
        if (Physics.Raycast(ray, out RaycastHit hit))
        {
            var lookDirection = hit.point - character.Position;
            // Flattening y keeps the character upright when the hit point is above or below it.
            lookDirection.y = 0;
            character.LookInDirection(lookDirection);
        }
    }

    private void HandleCharacterMovement()
    {
        var direction = new Vector3();

        foreach (var key in moveDirections)
        {
            if (Input.GetKey(key.Key))
            {
                direction += key.Value;
            }
        }

        // W plus D sums to (1.41, 0, 0) and normalizes to (1,0,0); W plus S cancels to zero, which
        // Normalize leaves at zero, so the character stays still.
        direction.Normalize();

        character.MoveInDirection(direction);
    }

    private void HandleAbilitySwitching()
    {
        string buttonName = "Button";
        // Only the first of keys 1 to 4 pressed this frame counts; the name built here, Button1 to
        // Button4, must match the objects that ButtonScript looks up.
        if (Input.GetKeyDown(tripleKey)) { character.ProjectileType = ProjectileTypes.Triple; buttonName += "1"; }
        else if (Input.GetKeyDown(knockbackKey)) { character.ProjectileType = ProjectileTypes.Knockback; buttonName += "2"; }
        else if (Input.GetKeyDown(piercingKey)) { character.ProjectileType = ProjectileTypes.Piercing; buttonName += "3"; }
        else if (Input.GetKeyDown(explodingKey)) { character.ProjectileType = ProjectileTypes.Exploding; buttonName += "4"; }
        else return;

        GameObject.Find(buttonName).GetComponent<ButtonScript>().OnButtonDown();
    }

    private void HandleAttacking()
    {
        if (!TryGetAttackType(out ProjectileTypes type)) return;
        var manaCost = ProjectileFactory.GetManaCost(type);
        // Normal costs -10, so a left click always passes this check, and subtracting the cost
        // raises mana by 10.
        if (manaCost <= manaBar.Value)
        {
            character.Attack(type);
            manaBar.Value -= manaCost;
            AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>("Sounds/shoot"), character.Position);
            Camera.main.GetComponent<CameraScript>().ShakeShake(3f, 5f);
        }
    }

    private bool TryGetAttackType(out ProjectileTypes type)
    {
        // Left click fires the normal projectile and right click fires the selected special; left
        // is checked first.
        type = ProjectileTypes.Normal;
        if (Input.GetKeyDown(primaryAttackKey))
        {
            return true;
        }
        else if (Input.GetKeyDown(secondaryAttackKey))
        {
            type = character.ProjectileType;
            return true;
        }
        return false;
    }
}
