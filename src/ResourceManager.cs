using UnityEngine;

/// <summary>
/// A resource such as health or mana: starts full and always stays between 0 and Max.
/// </summary>
class ResourceManager
{
    private float value;

    public ResourceManager(float max, float regeneration)
    {
        Max = max;
        Regeneration = regeneration;
        value = max;
    }

    public float Max { get; }

    /// <summary>
    /// Amount regained per second.
    /// </summary>
    public float Regeneration { get; }

    public float Value
    {
        get { return value; }
        set { this.value = Mathf.Clamp(value, 0, Max); }
    }
}
