using UnityEngine;

/// <summary>
/// Builds a wall or a floor tile for each cell of LevelGenerator.Grid, under the level's transform.
/// </summary>
class LevelLoader
{
    // Grid cells are 20 world units apart, as the shards are.
    private const float cellSize = 20;

    private Transform parent;

    public LevelLoader(Transform parent)
    {
        this.parent = parent;
    }

    public void InitializeGameObjects(Color[] groundShades)
    {
        var grid = LevelGenerator.Grid;
        for (int x = 0; x < grid.GetLength(0); x++)
        {
            for (int y = 0; y < grid.GetLength(1); y++)
            {
                var cell = GameObject.CreatePrimitive(PrimitiveType.Cube);
                var wall = grid[x, y];
                // A wall is a cube standing on the ground; a floor tile is flat with its top at ground level.
                cell.transform.position = new Vector3(x * cellSize, wall ? cellSize / 2 : -0.5f, y * cellSize);
                cell.transform.localScale = new Vector3(cellSize, wall ? cellSize : 1, cellSize);
                if (!wall) cell.GetComponent<MeshRenderer>().material.color = groundShades[Random.Range(0, groundShades.Length)];
                cell.transform.parent = parent;
            }
        }
    }
}
