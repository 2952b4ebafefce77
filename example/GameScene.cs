/*
 * Builds the game's assets and scenes in code and hands them to Engine. Register stores three
 * prefabs and two clips as assets, which Engine takes out of the scene so their scripts stay idle,
 * and maps the names Game, Death and Menu to builder methods. It must run before Engine.LoadScene,
 * which calls the builder registered under the name given. Build creates the player, camera, HUD,
 * objective, level and spawner objects in that order, and SetField fills private script fields
 * through reflection.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The host's part that Unity's editor would hold: blank placeholder prefabs and clips, and the scenes.
public static class GameScene
{
    public static void Register()
    {
        var enemy = new GameObject("Enemy.mlg") { tag = "Enemy" };
        enemy.AddComponent<CharacterController>();
        enemy.AddComponent<Animator>();
        // AddComponent has already run Awake, so the characterType set here is in place by Start
        // but not during Awake.
        SetField(enemy.AddComponent<CharacterScript>(), "characterType", CharacterType.Enemy);
        var body = new GameObject("Body");
        body.AddComponent<SkinnedMeshRenderer>().materials = new[] { new Material(), new Material() };
        // The body is parented before RegisterAsset, so Engine takes it out of the scene together
        // with the enemy.
        body.transform.parent = enemy.transform;
        Engine.RegisterAsset("Prefabs/Enemy.mlg", enemy);

        var item = new GameObject("ItemPrefab");
        item.AddComponent<Item>();
        item.AddComponent<MeshRenderer>();
        item.AddComponent<BoxCollider>();
        Engine.RegisterAsset("Prefabs/ItemPrefab", item);

        var shard = new GameObject("shards");
        shard.AddComponent<DynamicProp>().strength = 2;
        var glasses = new GameObject("Glasses");
        glasses.AddComponent<GlassesScript>();
        glasses.transform.parent = shard.transform;
        Engine.RegisterAsset("Prefabs/shards", shard);

        Engine.RegisterAsset("Sounds/shoot", new AudioClip { name = "shoot" });
        Engine.RegisterAsset("Sounds/ggnore", new AudioClip { name = "ggnore" });

        // Each builder runs when Engine.LoadScene gets its name; Menu builds an empty scene.
        Engine.RegisterScene("Game", Build);
        Engine.RegisterScene("Death", BuildDeath);
        Engine.RegisterScene("Menu", () => { });
    }

    // The camera comes right after the player, so it takes its offset before the level moves the player.
    public static void Build()
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<CharacterController>();
        SetField(player.AddComponent<CharacterScript>(), "characterType", CharacterType.Player);
        player.AddComponent<MeshRenderer>();

        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        // The camera stub casts mouse rays straight down from this height, so "aim X Z" lands on
        // world X, Z.
        camera.transform.position = new Vector3(0, 100, 0);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraScript>();

        // Program's status line finds these sliders by these exact names.
        new GameObject("HealthSlider").AddComponent<Slider>();
        new GameObject("ManaSlider").AddComponent<Slider>();
        // Makes Button1 to Button4; the status line names the first one that is not interactable
        // as the chosen ability.
        for (int i = 1; i <= 4; i++)
        {
            var button = new GameObject("Button" + i);
            button.AddComponent<Button>();
            button.AddComponent<ButtonScript>();
        }
        var minimap = new GameObject("Minimap");
        minimap.AddComponent<Minimap>();
        minimap.AddComponent<RawImage>();
        new GameObject("ObjectiveController").AddComponent<ObjectiveController>();

        var level = new GameObject("LevelGenerator").AddComponent<LevelGenerator>();
        // With LevelLoader's 20-unit cells, 40 cells put cell centres from 0 to 780 on x and z.
        level.width = 40;
        level.height = 40;
        level.minShardDistance = 10;
        level.groundShades = new[] { new Color(0.3f, 0.3f, 0.3f), new Color(0.4f, 0.35f, 0.3f), new Color(0.5f, 0.5f, 0.45f) };

        // In the middle of the level, 10 units above the player's height of 3.
        var spawner = new GameObject("EnemySpawner");
        spawner.transform.position = new Vector3(390, 13, 390);
        SetField(spawner.AddComponent<EnemySpawner>(), "enemyColors", new[] { new Color(0.8f, 0.1f, 0.1f), new Color(0.1f, 0.6f, 0.2f), new Color(0.5f, 0.2f, 0.7f) });
    }

    private static void BuildDeath()
    {
        var death = new GameObject("Death");
        death.AddComponent<Death>();
        death.AddComponent<ClickToContinue>();
    }

    // Sets a private field as Unity's inspector would.
    private static void SetField(object script, string field, object value) => script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
}
