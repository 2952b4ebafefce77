using UnityEngine;

public class DynamicProp : MonoBehaviour
{

    private float yOriginal;
    public float strength;

    // Start is called before the first frame update
    void Start()
    {
        yOriginal = transform.position.y;
    }

    // Update is called once per frame
    void Update()
    {
        // Moves by strength units above and below the starting height, one cycle about every 6.28
        // seconds.
        transform.position = new Vector3(transform.position.x, yOriginal + Mathf.Sin(Time.time) * strength, transform.position.z);
    }

}
