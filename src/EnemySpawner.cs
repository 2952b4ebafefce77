/*
 * Spawns waves of enemies around this spawner. A coroutine checks once a second and is more likely
 * to start a wave the closer the player is; it skips the check while a wave is running or ten
 * enemies are already nearby. The shared cooldown flag stays set from the start of a wave until
 * five seconds after its last spawn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemySpawner : MonoBehaviour
{
    [SerializeField]
    private Color[] enemyColors;

    protected GameObject player;

    protected float dist;
    protected float radius;
    protected bool cooldown;
    protected Vector3 pos;
    protected int numberOFEnemies;

    private void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        cooldown = false;
        radius = 40f;
        StartCoroutine(CheckForSpawn());
    }

    private IEnumerator CheckForSpawn()
    {
        while (true)
        {
            // Random.Range with ints excludes 400, so at a distance of 100 the roll wins for 101
            // to 399, about three times in four; at a distance of 400 or more it never wins.
            if (Random.Range(0, 400) > Distance(player.transform.position, transform.position) && !cooldown && !TooManyEnemies()) //making sure there arent to many enemies
            {
                // The integer range gives between one and nine enemies.
                StartCoroutine(SpawnWave(Random.Range(1, 10)));
            }
            yield return new WaitForSeconds(1f);
        }
    }

    private IEnumerator SpawnWave(float enemyCount)
    {
        // Toggling works because a wave only starts while the flag is false, so the flag flips to
        // true here and back to false at the end.
        cooldown = !cooldown;

        for (var i = 0; i < enemyCount; i++)
        {
            SpawnEnemy();
            yield return new WaitForSeconds(0.33f);
        }
        yield return new WaitForSeconds(5f); //waits 5 sec before enemies can be spawned again
        cooldown = !cooldown;
    }

    private float Distance(Vector3 a, Vector3 b) => Vector3.Distance(a, b);

    private void SpawnEnemy()
    {
        float angle = Random.Range(0, Mathf.PI * 2);
        // Places the enemy on a circle of radius 40; the -0.25 is also scaled by the radius, which
        // puts the enemy 10 units below the spawner.
        pos = transform.position + new Vector3(Mathf.Cos(angle), -0.25f, Mathf.Sin(angle)) * radius;
        GameObject newEnemy = Instantiate(Resources.Load<GameObject>("Prefabs/Enemy.mlg"), pos, Quaternion.identity);
        //vary the sizes
        newEnemy.transform.localScale *= Random.Range(0.8f, 1.2f);
        //set random colors
        newEnemy.GetComponentInChildren<SkinnedMeshRenderer>().materials[0].color = enemyColors[Random.Range(0, enemyColors.Length)];
        newEnemy.GetComponentInChildren<SkinnedMeshRenderer>().materials[1].color = enemyColors[Random.Range(0, enemyColors.Length)];
    }

    private bool TooManyEnemies()
    {
        numberOFEnemies = 0;
        var colliders = Physics.OverlapSphere(transform.position, 50f);
        foreach (var collider in colliders)
        {
            if (collider.tag == "Enemy")
            {
                numberOFEnemies++;
            }
        }
        if (numberOFEnemies >= 10)
        {
            return true;
        }
        else
        {
            return false; 
        }
    }
}
