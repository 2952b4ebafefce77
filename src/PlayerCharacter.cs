/*
 * Player variant with keyboard and mouse control and triple shot as the starting special. Its
 * health bar is bound to HealthSlider, filled at creation and refreshed each frame, and death
 * loads the Death scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

class PlayerCharacter : Character
{
    private ResourceBar healthBar;

    public PlayerCharacter(GameObject characterObject) : base(characterObject, ProjectileTypes.Triple)
    {
        controller = new PlayerController(this);
        Slider bar = GameObject.Find("HealthSlider").GetComponent<Slider>();
        healthBar = new ResourceBar(health, bar);
        healthBar.Value = healthBar.Max;
    }

    public override void Update()
    {
        base.Update();
        healthBar.Update();
    }

    protected override void Kill()
    {
        SceneManager.LoadScene("Death");
    }

}
