using UnityEngine;

/// <summary>
/// A plain class that stands for a GameObject of the scene.
/// </summary>
abstract class ExtendedGameObject
{
    protected GameObject gameObject;

    public ExtendedGameObject(GameObject gameObject)
    {
        this.gameObject = gameObject;
    }

    protected Vector3 Position
    {
        get { return gameObject.transform.position; }
    }
}
