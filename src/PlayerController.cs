/*
 * Reads input each frame to drive the run animation, sprite facing and E-key pickup, then moves
 * the rigidbody in the physics step. ItemPickup triggers set and clear the current pickup. Picked
 * items go into a private list, separate from the resource Inventory.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float speed = 5f;
    public float rotationSpeed = 200f;

    private Rigidbody2D rb;
    private Vector2 movement;
    private Animator animator;
    private List<Item> inventory = new List<Item>();
    private float movementX;
    private float movementY;
    private ItemPickup currentItemPickup; // Ссылка на текущий подбираемый предмет

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        // Получаем ввод
        movement.x = Input.GetAxis("Horizontal");
        movement.y = Input.GetAxis("Vertical");
        // GetAxis is smoothed, so isRunning can stay true briefly after the keys are released,
        // while the value decays.
        animator.SetBool("isRunning", movement.x != 0 || movement.y != 0);

        // Zero horizontal input leaves the scale as it is, so the sprite keeps its last facing.
        // The sign of the scale's x flips the sprite, and 13 is its base size.
        if (movement.x < 0)
        {
            transform.localScale = new Vector3(-13, 13, 1); // отражаем спрайт влево
        }
        else if (movement.x > 0)
        {
            transform.localScale = new Vector3(13, 13, 1);  // отражаем спрайт вправо
        }

        // Проверка нажатия E для подбора предмета
        if (Input.GetKeyDown(KeyCode.E) && currentItemPickup != null)
        {
            PickUpItem(currentItemPickup);
        }
    }

    /// <summary>
    /// Axis values lie in -1..1, so at speed 5 with a 0.02 s step each axis moves at most 0.1 units
    /// per step.
    /// </summary>
    void FixedUpdate()
    {
        // Двигаем игрока
        rb.MovePosition(rb.position + movement * speed * Time.fixedDeltaTime);
    }

    public void SetCurrentItem(ItemPickup itemPickup)
    {
        currentItemPickup = itemPickup;
    }

    public void ClearCurrentItem()
    {
        currentItemPickup = null;
    }

    private void PickUpItem(ItemPickup itemPickup)
    {
        // Destroy inside PickUp takes effect at the end of the frame, so the log line after it can
        // still read the item.
        inventory.Add(itemPickup.item);
        itemPickup.PickUp(); // Вызов метода подбора для уничтожения объекта
        Debug.Log("Picked up: " + itemPickup.item.itemName);
    }
}
