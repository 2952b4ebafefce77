/*
 * Hides the object 10 units above its local position. The first time the player comes within 60
 * units, it slides the object down to its starting spot over about one second, and after that
 * Update does nothing.
 */
using UnityEngine;

class GlassesScript : MonoBehaviour
{
    private const float timeMultiplier = 1f;

    private bool triggered;
    private Vector3 startingPosition;
    private Vector3 offsetPosition;
    private float t;

    private void Start()
    {
        triggered = false;
        t = 0;
        startingPosition = transform.localPosition;
        offsetPosition = transform.localPosition + Vector3.up * 10;
        transform.localPosition = offsetPosition;
    }

    private void Update()
    {
        if (t > 1) return;
        if (!triggered)
        {
            var playerPosition = GameObject.FindGameObjectWithTag("Player").transform.position;
            if (Vector3.Distance(transform.position, playerPosition) < 60)
            {
                triggered = true;
            }
            else return;
        }
        Debug.Log(transform.localPosition);
        t += Time.deltaTime * timeMultiplier;
        // On the last frame t grows past 1, and Lerp clamps it, so the object lands exactly at
        // startingPosition.
        transform.localPosition = Vector3.Lerp(offsetPosition, startingPosition, t);
        Debug.Log(transform.tag);
    }
}
