/*
 * Checks the rules the game rests on: resource clamping, the grid's out-of-bounds ring and when
 * the spawner waits.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules that the jobs rest on.
public class RuleTests
{
    [Fact]
    public void ResourceStaysBetweenZeroAndMax()
    {
        var mana = new ResourceManager(100, 20);
        // Adding 50 then taking 150 checks both ends: 100, then 0 rather than -50.
        mana.Value += 50;
        Assert.Equal(100, mana.Value);
        mana.Value -= 150;
        Assert.Equal(0, mana.Value);
    }

    [Fact]
    public void TheBorderRingIsOutOfBounds()
    {
        Play.Start();
        var last = LevelGenerator.Grid.GetLength(0) - 1;
        // One cell on each edge, then one just inside a corner.
        var cells = new[] { new Vector2(0, 5), new Vector2(last, 5), new Vector2(5, 0), new Vector2(5, last), new Vector2(1, last - 1) };
        Assert.Equal(new[] { false, false, false, false, true }, cells.Select(LevelGenerator.isInBounds));
    }

    [Fact]
    public void SpawnerHoldsBackWhenThePlayerIsFarOrTenEnemiesAreNear()
    {
        var player = Play.Start(new Vector3(2000, 13, 2000));
        Play.Run(10);
        Assert.Empty(Play.With<CharacterScript>().Skip(1));

        // The crowd has the Enemy tag and colliders but no CharacterScript, so any CharacterScript
        // beyond the player's is a spawned enemy.
        var crowd = Enumerable.Range(0, 10).Select(i => new GameObject("Crowd") { tag = "Enemy" }).ToList();
        crowd.ForEach(enemy => enemy.AddComponent<BoxCollider>().transform.position = new Vector3(2000, 13, 2000));
        player.transform.position = new Vector3(2000, 3, 2000);
        Play.Run(10);
        Assert.Empty(Play.With<CharacterScript>().Skip(1));
        Object.Destroy(crowd[0]);
        Play.Run(3);
        Assert.NotEmpty(Play.With<CharacterScript>().Skip(1));
    }
}
