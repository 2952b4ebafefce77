/*
 * Wraps a ResourceManager and mirrors it onto a Slider: each write to Value is clamped by the
 * manager, then Max and the clamped value are copied to the slider.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Regenerates a resource every frame and shows it on a slider.
/// </summary>
class ResourceBar
{
    private ResourceManager resource;
    private Slider slider;

    public ResourceBar(ResourceManager resource, Slider slider)
    {
        this.resource = resource;
        this.slider = slider;
    }

    public float Max
    {
        get { return resource.Max; }
    }

    public float Value
    {
        get { return resource.Value; }
        set
        {
            resource.Value = value;
            slider.maxValue = resource.Max;
            slider.value = resource.Value;
        }
    }

    public void Update()
    {
        // At 5 per second and 1/60 s frames, this adds about 0.083 each frame.
        Value += resource.Regeneration * Time.deltaTime;
    }
}
