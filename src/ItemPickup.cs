/*
 * Registers itself with the player's controller while the player's trigger overlaps it, and clears
 * that on exit. On a key press the controller calls PickUp, which removes this object.
 */
using UnityEngine;

public class ItemPickup : MonoBehaviour
{
    public Item item;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            Debug.Log("Press 'E' to pick up " + item.itemName);
            // Expects the collider tagged as the player to also carry a PlayerController.
            other.GetComponent<PlayerController>().SetCurrentItem(this);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            other.GetComponent<PlayerController>().ClearCurrentItem();
        }
    }

    public void PickUp()
    {
        // Логика сбора предмета
        Destroy(gameObject);
    }
}
