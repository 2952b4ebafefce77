using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the shards of the level; when the player has reached them all, the next level is made.
/// </summary>
class ObjectiveController : MonoBehaviour
{
    public static ObjectiveController instance;

    /// <summary>
    /// Grid cells of the shards not reached yet; a cell is 20 world units wide.
    /// </summary>
    public List<Vector2> shardPositions;

    private void Awake()
    {
        instance = this;
    }

    private void Update()
    {
        var player = GameObject.FindWithTag("Player").transform.position;
        // Measured across the ground, so the height does not count.
        shardPositions.RemoveAll(shard => Vector2.Distance(shard * 20, new Vector2(player.x, player.z)) < 20);
        if (shardPositions.Count == 0) GameObject.Find("LevelGenerator").GetComponent<LevelGenerator>().GenerateMap();
    }
}
