/*
 * Every test resets the engine through Play.Start, which seeds the random generator with 1 and
 * runs one frame, so each run sees the same level and rolls. The tests then drive the game only
 * with simulated keys, mouse points and 1/60 s frame steps. They read the outcome from scene
 * objects, sliders, printed output and private fields. Hold presses a key for whole frames, so
 * Hold(key, 60) is one second. An integer third argument to Assert.Equal rounds both sides to that
 * many decimals, and a double one is a tolerance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each job of the game, played through the example's scene.
public class JobTests
{
    [Fact]
    public void LevelIsCarvedAroundConnectedShards()
    {
        var player = Play.Start().transform;
        var grid = LevelGenerator.Grid;
        var size = grid.GetLength(0);
        // True marks a wall, as the minimap below draws it black; every edge cell must be wall,
        // which keeps Flood inside the array.
        Assert.All(Enumerable.Range(0, size), i => Assert.True(grid[i, 0] && grid[i, size - 1] && grid[0, i] && grid[size - 1, i]));
        var reached = new HashSet<(int, int)>();
        // The set both collects reached open cells and stops revisits.
        void Flood(int x, int y)
        {
            if (grid[x, y] || !reached.Add((x, y))) return;
            Flood(x + 1, y);
            Flood(x - 1, y);
            Flood(x, y + 1);
            Flood(x, y - 1);
        }
        // Cells are 20 units wide, so x = 250 is cell 12; the cast truncates.
        Flood((int)(player.position.x / 20), (int)(player.position.z / 20));
        var shards = ObjectiveController.instance.shardPositions;
        Assert.Equal(5, shards.Count);
        Assert.Equal(5, Play.With<DynamicProp>().Count);
        foreach (var shard in shards)
        {
            Assert.Contains(((int)shard.x, (int)shard.y), reached);
            // A 5x5 clearing, but the border ring stays wall.
            var clearing = Enumerable.Range(0, 25).Select(i => shard + new Vector2(i / 5 - 2, i % 5 - 2)).Where(LevelGenerator.isInBounds);
            Assert.All(clearing, cell => Assert.False(grid[(int)cell.x, (int)cell.y]));
        }
        var level = GameObject.Find("LevelGenerator").transform;
        // Wall blocks are told from the level's other children by a height of 20.
        var walls = Enumerable.Range(0, level.childCount).Count(i => level.GetChild(i).localScale.y == 20);
        Assert.Equal(grid.Cast<bool>().Count(wall => wall), walls);
        var minimap = GameObject.Find("Minimap").GetComponent<RawImage>().texture;
        // For a size of 40, i = 41 reads pixel and cell (1, 1).
        Assert.All(Enumerable.Range(0, size * size), i => Assert.Equal(grid[i / size, i % size] ? Color.black : Color.white, minimap.GetPixel(i / size, i % size)));

        // Space builds a new grid array of the same size, and the level ends with exactly size *
        // size + 5 children.
        Play.Hold(KeyCode.Space);
        Assert.NotSame(grid, LevelGenerator.Grid);
        Assert.Equal(size * size + 5, level.childCount);
    }

    [Fact]
    public void WasdMovesDiagonallyAndTheMouseTurnsThePlayer()
    {
        var player = Play.Start().transform;
        var start = player.position;
        // Sixty frames is one second: 70 units along the x-z diagonal, about 49.5 per axis; the
        // miss must round to 0.0, under 0.05.
        Play.Hold(KeyCode.W, 60);
        Assert.Equal(0, Vector3.Distance(start + new Vector3(1, 0, 1) * (float)(70 / Math.Sqrt(2)), player.position), 1);
        var moved = player.position;
        // A and D held together must cancel exactly.
        Engine.Press(KeyCode.A);
        Play.Hold(KeyCode.D, 10);
        Engine.Release(KeyCode.A);
        Assert.Equal(moved, player.position);

        Engine.PointMouse(390, 390);
        Engine.Step(Play.Frame);
        // The expected facing points at world x 390, z 390 at the player's height, so the mouse
        // point is read as a ground position.
        var toMouse = (new Vector3(390, moved.y, 390) - moved).normalized;
        Assert.Equal(0, Vector3.Distance(toMouse, player.forward), 2);
        Engine.PointMouse(-5000, -5000);
        Engine.Step(Play.Frame);
        Assert.Equal(0, Vector3.Distance(toMouse, player.forward), 2);
    }

    [Fact]
    public void NumberKeysChooseTheAbilityAndItsButton()
    {
        var player = Play.Start();
        var abilities = new[] { ProjectileTypes.Triple, ProjectileTypes.Knockback, ProjectileTypes.Piercing, ProjectileTypes.Exploding };
        for (var i = 0; i < 4; i++)
        {
            // Alpha1 to Alpha4 follow one another in KeyCode, so adding i steps through them.
            Play.Hold(KeyCode.Alpha1 + i);
            Assert.Equal(abilities[i], Play.Character(player).ProjectileType);
            Assert.Equal(new[] { 1, 2, 3, 4 }.Select(n => n != i + 1), new[] { 1, 2, 3, 4 }.Select(n => GameObject.Find("Button" + n).GetComponent<Button>().interactable));
        }
    }

    [Fact]
    public void ClicksFireShotsThatManaPaysFor()
    {
        Play.Start();
        var output = Play.Output();
        Play.Hold(KeyCode.Mouse1);
        Assert.Equal(70, Play.Slider("ManaSlider"), 0.01);
        Assert.Equal(3, Play.With<ProjectileScript>().Count);
        Play.Hold(KeyCode.Mouse0);
        // 80 + 20/60 is about 80.33: 10 above 70 plus one frame of the 20-a-second mana
        // regeneration seen below.
        Assert.Equal(80 + 20 * Play.Frame, Play.Slider("ManaSlider"), 0.01);
        Assert.Equal(4, Play.With<ProjectileScript>().Count);

        // Exploding costs 100, more than there is.
        Play.Hold(KeyCode.Alpha4);
        Play.Hold(KeyCode.Mouse1);
        // Two frames pass with no charge: 80.33 + 2 × 0.33 = 81.
        Assert.Equal(80 + 60 * Play.Frame, Play.Slider("ManaSlider"), 0.01);
        Assert.Equal(4, Play.With<ProjectileScript>().Count);
        // One sound per paid click, the three-shot click included.
        Assert.Equal(2, output.ToString().Split("sound shoot").Length - 1);
    }

    [Fact]
    public void EachKindOfShotHurtsAsItShould()
    {
        var player = Play.Start();
        var origin = player.transform.position;
        // Two enemies stand on the line of fire along +x, at 30 and 50; the others are 10 and 30
        // off it.
        var enemies = new[] { (30, 0), (50, 0), (40, 10), (45, -30) }.Select(at => Play.Enemy(origin + new Vector3(at.Item1, 0, at.Item2))).ToArray();
        // Pointing off the level leaves the player's facing alone.
        Engine.PointMouse(-5000, -5000);
        Engine.Step(Play.Frame);
        var shooter = Play.Character(player);
        shooter.LookInDirection(new Vector3(1, 0, 0));
        void Fire(ProjectileTypes type, float seconds, params float[] health)
        {
            shooter.Attack(type);
            Play.Run(seconds);
            Assert.Equal(health, enemies.Where(Engine.Objects.Contains).Select(Play.Health));
        }

        // Normal takes 20 from the nearest enemy only; Piercing then takes 30 from both on the
        // line.
        Fire(ProjectileTypes.Normal, 0.55f, 100, 120, 120, 120);
        Fire(ProjectileTypes.Piercing, 0.9f, 70, 90, 120, 120);
        Fire(ProjectileTypes.Knockback, 0.55f, 50, 90, 120, 120);
        // The knockback shot pushes the first enemy from 30 to about 45 units away.
        Assert.Equal(origin.x + 45, enemies[0].transform.position.x, 1);
        // Only three enemies are left in the scene afterwards.
        Fire(ProjectileTypes.Exploding, 0.8f, 30, 60, 120);
        // Enemy shots have hit the player alone by now.
        Assert.True(Play.Slider("HealthSlider") < 120);

        shooter.Attack(ProjectileTypes.Triple);
        // Shots with positive x are those fired toward +x; direction (0.966, 0, 0.259) rounds to
        // 15 degrees.
        var angles = Play.With<ProjectileScript>().Select(shot => shot.GetComponent<ProjectileScript>().projectile.Direction)
            .Where(direction => direction.x > 0).Select(direction => Math.Round(Math.Atan2(direction.z, direction.x) * 180 / Math.PI));
        Assert.Equal(new[] { -15.0, 0, 15 }, angles.Order());
    }

    [Fact]
    public void HealthAndManaStartFullAndRegenerate()
    {
        var player = Play.Start();
        var health = GameObject.Find("HealthSlider").GetComponent<Slider>();
        var mana = GameObject.Find("ManaSlider").GetComponent<Slider>();
        Assert.Equal((120f, 120f, 100f, 100f), (health.value, health.maxValue, mana.value, mana.maxValue));
        player.GetComponent<CharacterScript>().GiveDamage(50);
        Play.Hold(KeyCode.Mouse1);
        Play.Run(1);
        // 50 damage and the 30-mana click left 70 each; 75 and 90 a second later mean regeneration
        // of 5 and 20 a second.
        Assert.Equal(75, health.value, 0.5);
        Assert.Equal(90, mana.value, 0.5);
        Play.Run(10);
        // Both stop exactly at their maxima.
        Assert.Equal((120f, 100f), (health.value, mana.value));
    }

    [Fact]
    public void SpawnerSendsWavesAroundItselfWithACooldown()
    {
        var player = Play.Start(new Vector3(390, 13, 390));
        var spawner = GameObject.Find("EnemySpawner").transform.position;
        // The rule tests show the spawner holds back while the player is far.
        player.transform.position = spawner;
        var times = new List<float>();
        for (var frame = 0; frame < 60 * 20; frame++)
        {
            // Each enemy is timed on the first frame it is seen, then destroyed.
            foreach (var enemy in Engine.Objects.Where(gameObject => gameObject.tag == "Enemy").ToList())
            {
                var offset = enemy.transform.position - spawner;
                // Enemies appear on a circle of radius 40 around the spawner, 10 units below it,
                // scaled 0.8 to 1.2, and not white.
                Assert.Equal(40, Math.Sqrt(offset.x * offset.x + offset.z * offset.z), 0.01);
                Assert.Equal(-10, offset.y, 0.01);
                Assert.InRange(enemy.transform.localScale.x, 0.8f, 1.2f);
                Assert.DoesNotContain(enemy.GetComponentInChildren<SkinnedMeshRenderer>().materials, material => material.color.Equals(Color.white));
                times.Add(Time.time);
                UnityEngine.Object.Destroy(enemy);
            }
            Engine.Step(Play.Frame);
        }
        // A wave spawns an enemy every 0.33 s, and the next waits at least 5 s after it.
        var gaps = times.Zip(times.Skip(1), (before, after) => after - before).ToList();
        Assert.All(gaps, gap => Assert.True(gap < 0.4f || gap > 5.3f));
        // Gaps 0.33, 0.33, 5.5, 0.33 give "++" and "+": waves of three and two enemies, as a wave
        // of n has n - 1 gaps.
        var waves = string.Concat(gaps.Select(gap => gap < 0.4f ? "+" : " ")).Split(' ');
        Assert.True(waves.Length > 1);
        Assert.All(waves, wave => Assert.InRange(wave.Length + 1, 1, 9));
    }

    [Fact]
    public void EnemyWalksUpToSixtyUnitsThenShootsEverySecond()
    {
        var player = Play.Start().transform;
        var enemy = Play.Enemy(player.position + new Vector3(200, 0, 0)).transform;
        Play.Run(1);
        // About 56 units walked in the first second, with no hit yet.
        Assert.Equal(200 - 56, Vector3.Distance(player.position, enemy.position), 1.5);
        Assert.Equal(120, Play.Slider("HealthSlider"));
        Play.Run(3);
        var standing = enemy.position;
        // It stops just inside 60 units and holds still.
        Assert.InRange(Vector3.Distance(player.position, standing), 59, 60);
        Play.Run(3);
        Assert.Equal(standing, enemy.position);
        // Four hits of 10 while health came back at 5 a second.
        Assert.InRange(Play.Slider("HealthSlider"), 90, 105);
    }

    [Fact]
    public void ZeroHealthOpensTheDeathSceneAndAnyKeyTheMenu()
    {
        var player = Play.Start();
        var output = Play.Output();
        // Damage equal to the full 120 loads Death on the next frame; the sound prints a frame
        // later.
        player.GetComponent<CharacterScript>().GiveDamage(120);
        Engine.Step(Play.Frame);
        Assert.Equal("Death", Engine.Scene);
        Engine.Step(Play.Frame);
        Assert.Contains("sound ggnore", output.ToString());
        // Return stands for any key.
        Play.Hold(KeyCode.Return);
        Assert.Equal("Menu", Engine.Scene);
    }

    [Fact]
    public void ItemsDropOnKAndRecolourThePlayer()
    {
        var player = Play.Start();
        Play.Hold(KeyCode.K);
        var items = Play.With<Item>();
        Assert.Equal(3, items.Count);
        Assert.All(items, item => Assert.Equal(player.transform.position, item.transform.position));
        // One frame later each item is red, yellow or blue, the player wears one of those colours,
        // and the items have left the scene.
        Engine.Step(Play.Frame);
        var colours = items.Select(item => item.GetComponent<MeshRenderer>().material.color).ToList();
        Assert.All(colours, colour => Assert.Contains(colour, new[] { Color.red, Color.yellow, Color.blue }));
        Assert.Contains(player.GetComponent<MeshRenderer>().material.color, colours);
        Assert.Empty(Play.With<Item>());
    }

    [Fact]
    public void ReachingEveryShardMakesTheNextLevel()
    {
        var player = Play.Start().transform;
        var grid = LevelGenerator.Grid;
        var shards = ObjectiveController.instance.shardPositions.ToList();
        // 25 units from the first shard is too far to take it.
        player.position = new Vector3(shards[0].x * 20 + 25, 3, shards[0].y * 20);
        Engine.Step(Play.Frame);
        Assert.Equal(5, ObjectiveController.instance.shardPositions.Count);
        foreach (var shard in shards)
        {
            Assert.Same(grid, LevelGenerator.Grid);
            // Fifteen units is near enough; the grid must not change until the last shard is
            // taken.
            player.position = new Vector3(shard.x * 20 + 15, 3, shard.y * 20);
            Engine.Step(Play.Frame);
        }
        Assert.NotSame(grid, LevelGenerator.Grid);
        Assert.Equal(5, ObjectiveController.instance.shardPositions.Count);
    }

    [Fact]
    public void ShardsBobAndTheirGlassesSlideDownWhenThePlayerComes()
    {
        var player = Play.Start().transform;
        var shard = Play.With<DynamicProp>()[0].transform;
        var glasses = shard.GetChild(0);
        Play.Run(1);
        // The shard bobs at 10 plus sine of time times strength while its child 0 stays up at 10.
        Assert.Equal(10 + Mathf.Sin(Time.time) * shard.GetComponent<DynamicProp>().strength, shard.position.y, 0.01);
        Assert.Equal(10, glasses.localPosition.y, 0.01);
        // Standing over the shard slides the child down: partway after 0.5 s, at 0 after 1.1 s in
        // all.
        player.position = new Vector3(shard.position.x, 3, shard.position.z);
        Play.Run(0.5f);
        Assert.InRange(glasses.localPosition.y, 1, 9);
        Play.Run(0.6f);
        Assert.Equal(0, glasses.localPosition.y, 0.01);
    }

    [Fact]
    public void FactoryNeverPicksEnemyAndRefusesUnknownTypes()
    {
        // 200 draws must turn up exactly five kinds, never Enemy.
        var picked = Enumerable.Range(0, 200).Select(i => ProjectileFactory.GetRandomProjectileType()).Distinct();
        Assert.Equal(5, picked.Count());
        Assert.DoesNotContain(ProjectileTypes.Enemy, picked);
        // Assert.Throws<Exception> wants that exact type, not a subclass.
        Assert.Throws<Exception>(() => ProjectileFactory.GetManaCost((ProjectileTypes)99));
        Assert.Throws<Exception>(() => ProjectileFactory.GetProjectile((ProjectileTypes)99));
    }

    [Fact]
    public void CameraFollowsThePlayerAndShakesOnAShot()
    {
        var player = Play.Start().transform;
        var camera = Camera.main.transform;
        var offset = camera.position - player.position;
        Play.Hold(KeyCode.W, 30);
        Assert.Equal(0, Vector3.Distance(camera.position - player.position, offset), 3);
        Play.Hold(KeyCode.Mouse0);
        // A shot moves the camera 0.01 to 3 units off its follow offset; within a second it is
        // back.
        Assert.InRange(Vector3.Distance(camera.position - player.position, offset), 0.01f, 3);
        Play.Run(1);
        Assert.Equal(0, Vector3.Distance(camera.position - player.position, offset), 3);
    }
}
