// Stand-in for the Unity engine: a picture in memory.
namespace UnityEngine;

public class Texture2D : Object
{
    private readonly Color[,] pixels;

    public Texture2D(int width, int height) => pixels = new Color[width, height];

    public void SetPixel(int x, int y, Color color) => pixels[x, y] = color;

    public Color GetPixel(int x, int y) => pixels[x, y];

    // There is no graphics device to send the pixels to.
    public void Apply()
    {
    }
}
