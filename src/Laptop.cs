using UnityEngine;
using UnityEngine.UI;

public class Laptop : MonoBehaviour
{
    public Text interact;
    public GameObject LaptopSc;
    /// <summary>
    /// Set by the collision callbacks so the key press can be read in Update, where GetKeyDown is
    /// reliable.
    /// </summary>
    private bool isPlayerInRange;

    void Start()
    {

    }

    void Update()
    {
        if (isPlayerInRange && Input.GetKeyDown(KeyCode.E))
        {
            LaptopSc.SetActive(true);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.CompareTag("Player"))
        {
            interact.gameObject.SetActive(true);
            isPlayerInRange = true;
        }
    }
    /// <summary>
    /// Hides the prompt when the player leaves, but the opened laptop screen stays open.
    /// </summary>
    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.collider.CompareTag("Player"))
        {
            interact.gameObject.SetActive(false);
            isPlayerInRange = false;
        }
    }
}
