using UnityEngine;
using UnityEngine.UI;

public class Minimap : MonoBehaviour
{
    /// <summary>
    /// Draws the level a pixel a cell, walls black and floor white, into the RawImage beside it.
    /// </summary>
    public void CreateMinimap()
    {
        var grid = LevelGenerator.Grid;
        var texture = new Texture2D(grid.GetLength(0), grid.GetLength(1));
        for (int x = 0; x < grid.GetLength(0); x++)
        {
            for (int y = 0; y < grid.GetLength(1); y++)
            {
                texture.SetPixel(x, y, grid[x, y] ? Color.black : Color.white);
            }
        }
        texture.Apply();
        GetComponent<RawImage>().texture = texture;
    }
}
