/*
 * Builds a cave-like level on a grid where true means wall. Shard positions are chosen far apart,
 * carved open, joined to their two nearest neighbours by random corridors, and widened by
 * short-lived random-walking agents that clear cells. The finished grid goes to the loader, shards
 * are placed, and the player is put at one extra position, which is removed from the list before
 * it is given to ObjectiveController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelGenerator : MonoBehaviour
{
    public int width = 10;
    public int height = 10;
    public int seed;

    public int amountOfAgents = 2;
    private int agentsSpawned;
    private int lifespan;
    public float minShardDistance = 35;
    private int shardCount = 5;
    public Color[] groundShades;

    private static bool[,] grid;
    private List<Agent> liveAgents;

    private static List<Vector2> shardPositions;
    private LevelLoader loader;

    public static bool[,] Grid { get { return grid; } }

    private void Start()
    {
        loader = new LevelLoader(this.transform);
        GenerateMap();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space)) GenerateMap();
        if (Input.GetKeyDown(KeyCode.K)) Item.SpawnItems(3, GameObject.FindWithTag("Player").transform.position);
    }

    /// <summary>
    /// A digger that clears its cell on each step, walks one cell at random, and clears a 3x3 block
    /// when its lifespan runs out.
    /// </summary>
    public class Agent
    {
        public int lifespan;
        public Vector2 position;

        public Agent(int _lifespan, Vector2 _position)
        {
            lifespan = _lifespan;
            position = _position;
        }

        public void Dig(bool[,] wallGrid)
        {
            wallGrid[(int)position.x, (int)position.y] = false;
            position = UpdatePosition(wallGrid);
            lifespan--;
        }

        public void Die(bool[,] wallGrid)
        {
            for (int x = -1; x <= 1; x++)
            {
                for (int y = -1; y <= 1; y++)
                {
                    Vector2 dugPosition = position + new Vector2(x, y);
                    if (LevelGenerator.isInBounds(dugPosition))
                        wallGrid[(int)dugPosition.x, (int)dugPosition.y] = false;
                }
            }
        }

        /// <summary>
        /// Picks one of four axis steps, and recurses with a new random step until the result
        /// passes isInBounds.
        /// </summary>
        private Vector2 UpdatePosition(bool[,] wallGrid)
        {
            Vector2 newPosition = position;
            switch (Random.Range(0, 4))
            {
                case 0:
                    newPosition.x++;
                    break;
                case 1:
                    newPosition.x--;
                    break;
                case 2:
                    newPosition.y++;
                    break;
                case 3:
                    newPosition.y--;
                    break;
            }

            if (LevelGenerator.isInBounds(newPosition)) return newPosition;
            return UpdatePosition(wallGrid);
        }

    }

    public void GenerateMap()
    {
        agentsSpawned = 0;
        for (int i = transform.childCount - 1; i >= 0; --i)
        {
            Destroy(transform.GetChild(i).gameObject);
        }

        grid = new bool[width, height];
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                grid[x, y] = true;
            }
        }
        liveAgents = new List<Agent>();
        shardPositions = new List<Vector2>();
        // This is integer division: a 100x100 grid gives agents 100 steps, while a 10x10 grid
        // gives 1.
        lifespan = width * height / 100;

        // The loop runs shardCount + 1 times, so it makes six positions, and the last one becomes
        // the player start.
        for (int i = 0; i <= shardCount; i++)
        {
            var shardPosition = GetShardPosition();
            shardPositions.Add(shardPosition);
            liveAgents.Add(new Agent(lifespan, shardPosition));
            agentsSpawned++;
        }

        CarveShardPositions();
        // StartCoroutine runs UpdateAgents up to its first yield right away, and all the digging
        // happens before that yield, so each pass finishes before the next step starts.
        StartCoroutine(UpdateAgents());
        ConnectShards();
        // This second pass digs with the agents that ConnectShards added along the corridors.
        StartCoroutine(UpdateAgents());
        ColorFloorTiles();
        loader.InitializeGameObjects(groundShades);

        // Drops the player start, so only the five shard positions go to the objective controller.
        shardPositions.RemoveAt(shardPositions.Count - 1);
        ObjectiveController.instance.shardPositions = shardPositions;

        GameObject.Find("Minimap").GetComponent<Minimap>().CreateMinimap();
    }

    private Vector2 GetShardPosition()
    {
        // Integer Random.Range keeps x within 1 to width-2 and y within 1 to height-2, off the
        // outer ring.
        var position = new Vector2(Random.Range(1, width - 1), Random.Range(1, height - 1));
        foreach (var pos in shardPositions)
        {
            // Retries with a fresh random position whenever the candidate is closer than
            // minShardDistance to a position already chosen.
            if (Vector2.Distance(pos, position) < minShardDistance) return GetShardPosition();
        }
        return position;
    }

    private void ColorFloorTiles()
    {
        #region shard placement tiles
        for (int i = 0; i < shardPositions.Count - 1; i++)
        {
            Vector2 pos = shardPositions[i];
            // Each grid cell is 20 world units, so cell (3,4) maps to (60, 10, 80); the loop stops
            // before the last entry, which is the player start.
            GameObject shard = Instantiate(Resources.Load<GameObject>("Prefabs/shards"), new Vector3(pos.x * 20, 10, pos.y * 20), Quaternion.Euler(0,154,0));
            shard.transform.parent = transform;
            shard.transform.localScale *= 10;
        }
        #endregion
        var playerStartPosition = shardPositions[shardPositions.Count - 1];
        GameObject.FindWithTag("Player").transform.position = new Vector3(playerStartPosition.x * 20, 3, playerStartPosition.y * 20);
    }

    private void CarveShardPositions() //removes the walls around each shard position
    {
        foreach (var pos in shardPositions)
        {
            for (int x = -2; x <= 2; x++)
            {
                for (int y = -2; y <= 2; y++)
                {
                    var position = pos + new Vector2(x, y);
                    if (isInBounds(position))
                    {
                        grid[(int)position.x, (int)position.y] = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// For each position, builds a list of neighbours sorted by ascending distance through
    /// insertion, skipping itself because its distance is zero, then cuts corridors to the two
    /// nearest.
    /// </summary>
    private void ConnectShards()
    {
        foreach (var s in shardPositions)
        {
            var neighbours = new List<KeyValuePair<Vector2, float>>();
            foreach (var other in shardPositions)
            {
                float distance = Vector2.Distance(s, other);
                if (distance > 0)
                {
                    KeyValuePair<Vector2, float> neighbour = new KeyValuePair<Vector2, float>(other, distance);
                    if (neighbours.Count > 0)
                    {
                        for (int i = 0; i <= neighbours.Count; i++)
                        {
                            if (i == neighbours.Count)
                            {
                                neighbours.Add(neighbour);
                                break;
                            }

                            if (neighbours[i].Value > neighbour.Value)
                            {
                                neighbours.Insert(i, neighbour);
                                break;
                            }
                        }
                    }
                    else
                    {
                        neighbours.Add(neighbour);
                    }
                }
            }
            for (int i = 0; i < 2; i++)
            {
                FiftyFiftyWalk(s, neighbours[i].Key);
            }
        }
    }

    /// <summary>
    /// Steps from start toward destination one cell at a time, choosing the x or y axis at random.
    /// A step on an axis that is already finished moves nothing but still clears the current cell.
    /// Each step has even odds of adding a four-step agent to widen the corridor.
    /// </summary>
    private void FiftyFiftyWalk(Vector2 start, Vector2 destination)
    {
        float distanceX = start.x - destination.x;
        float distanceY = start.y - destination.y;

        int x = (int)start.x;
        int y = (int)start.y;

        while (Mathf.Abs(distanceX) > 0 || Mathf.Abs(distanceY) > 0)
        {
            switch (Random.Range(0, 2))
            {
                case 0:
                    // With start x 3 and destination x 6, distanceX is -3, so x rises to 4 and
                    // distanceX becomes -2.
                    if (Mathf.Abs(distanceX) > 0) { x -= (int)Mathf.Sign(distanceX); distanceX -= Mathf.Sign(distanceX); }
                    break;
                case 1:
                    if (Mathf.Abs(distanceY) > 0) { y -= (int)Mathf.Sign(distanceY); distanceY -= Mathf.Sign(distanceY); }
                    break;
            }

            grid[x, y] = false;

            if (Random.Range(0, 2) == 0) liveAgents.Add(new Agent(4, new Vector2(x, y)));
        }
    }

    private IEnumerator UpdateAgents()
    {
        // Runs every agent until none remain; iterating backward lets RemoveAt drop the current
        // agent without skipping the next one.
        while (liveAgents.Count > 0)
        {
            for (int i = liveAgents.Count - 1; i >= 0; i--)
            {
                Agent curAgent = liveAgents[i];
                curAgent.Dig(grid);

                if (curAgent.lifespan <= 0)
                {
                    curAgent.Die(grid);
                    // GenerateMap spawns six agents, so agentsSpawned already exceeds the default
                    // amountOfAgents of 2; with defaults, dead agents are removed rather than
                    // replaced.
                    if (agentsSpawned < amountOfAgents)
                    {
                        agentsSpawned++;
                        liveAgents[i] = new Agent(lifespan, curAgent.position);
                    }
                    else
                    {
                        liveAgents.RemoveAt(i);
                    }
                }
            }
        }
        yield return null;
    }

    public static bool isInBounds(Vector2 position)
    {
        // Excludes the outer ring, so no digging clears the map's edge cells.
        return position.x > 0 && position.x < grid.GetLength(0) - 1 && position.y > 0 && position.y < grid.GetLength(1) - 1;
    }
}
