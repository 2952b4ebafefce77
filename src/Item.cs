/*
 * Pickup with a random effect type. Start picks one of three types and colors the item to match;
 * touching a Player-tagged collider tints the player in that color and destroys the item.
 * SpawnItems drops copies of the prefab at a point.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    public enum ItemType
    {
        DamageUp,
        AccuracyUp,
        ManaEfficiencyUp
    }

    private ItemType type;

    // Start is called before the first frame update
    void Start()
    {
        MeshRenderer renderer = GetComponent<MeshRenderer>();

        // The integer range returns 0, 1 or 2, so every case is reachable.
        switch (Random.Range(0, 3))
        {
            case 0:
                type = ItemType.DamageUp;
                // Reading material gives this renderer its own copy, so only this item changes
                // color.
                renderer.material.color = Color.red;
                break;
            case 1:
                type = ItemType.AccuracyUp;
                renderer.material.color = Color.yellow;
                break;
            case 2:
                type = ItemType.ManaEfficiencyUp;
                renderer.material.color = Color.blue;
                break;
        }

    }

    private void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "Player")
        {
            PickUp(collider.gameObject);
        }
    }

    private void PickUp(GameObject player)
    {
        // Only the first MeshRenderer found in the player's children is tinted.
        Material playerMaterial = player.GetComponentInChildren<MeshRenderer>().material;

        switch (type)
        {
            case ItemType.AccuracyUp:
                playerMaterial.color = Color.yellow;
                break;
            case ItemType.DamageUp:
                playerMaterial.color = Color.red;
                break;
            case ItemType.ManaEfficiencyUp:
                playerMaterial.color = Color.blue;
                break;
        }

        Destroy(gameObject);
    }

    public static void SpawnItems(int amount, Vector3 position)
    {
        for (int i = 0; i < amount; i++)
        {
            Instantiate(Resources.Load<GameObject>("Prefabs/ItemPrefab"), position, Quaternion.identity);
        }
    }
}
