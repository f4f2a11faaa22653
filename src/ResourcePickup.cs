/*
 * Tracks whether the player's trigger overlaps this object. While it does, an E press adds this
 * object's amount under its name to the shared Inventory and then removes the object.
 */
using UnityEngine;

public class ResourcePickup : MonoBehaviour
{
    public int amount = 1;
    private bool isPlayerInRange;
    public string resourceName;

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            isPlayerInRange = false;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            isPlayerInRange = true;
        }
    }

    void Update()
    {
        if (isPlayerInRange && Input.GetKeyDown(KeyCode.E))
        {
            // Needs an Inventory already awake in the scene, because Inventory.instance is set
            // only in its Awake.
            Inventory.instance.AddResource(resourceName, amount);
            Destroy(gameObject);
        }
    }
}
