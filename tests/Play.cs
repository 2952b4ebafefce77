using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scene on the engine stand-in as a player would.
static class Play
{
    public const float Frame = 1 / 60f;

    // Builds the game scene with a fixed seed and runs its first frame; the enemy spawner is left out
    // unless a position is given for it.
    public static GameObject Start(Vector3? spawnerPosition = null)
    {
        Engine.Reset();
        UnityEngine.Random.InitState(1);
        GameScene.Register();
        Engine.LoadScene("Game");
        var spawner = GameObject.Find("EnemySpawner");
        if (spawnerPosition == null) UnityEngine.Object.Destroy(spawner);
        else spawner.transform.position = spawnerPosition.Value;
        Engine.Step(Frame);
        return GameObject.FindWithTag("Player");
    }

    public static void Run(float seconds)
    {
        for (var i = 0; i < Math.Round(seconds / Frame); i++)
        {
            Engine.Step(Frame);
        }
    }

    public static void Hold(KeyCode key, int frames = 1)
    {
        Engine.Press(key);
        Run(frames * Frame);
        Engine.Release(key);
    }

    public static float Slider(string name) => GameObject.Find(name).GetComponent<Slider>().value;

    public static GameObject Enemy(Vector3 position) => UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Prefabs/Enemy.mlg"), position, Quaternion.identity);

    public static List<GameObject> With<T>() => Engine.Objects.Where(gameObject => gameObject.GetComponent<T>() != null).ToList();

    public static Character Character(GameObject gameObject) => (Character)Field(gameObject.GetComponent<CharacterScript>(), "character");

    public static float Health(GameObject gameObject) => ((ResourceManager)Field(Character(gameObject), "health")).Value;

    // What the game prints from now on.
    public static StringWriter Output()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        return output;
    }

    private static object Field(object owner, string name) => owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
}
