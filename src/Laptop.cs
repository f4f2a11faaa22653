using UnityEngine;
using UnityEngine.UI;

public class Laptop : MonoBehaviour
{
    public Text interact;
    public GameObject LaptopSc;

    void Start()
    {

    }

    void Update()
    {
        
    }

    /// <summary>
    /// GetKeyDown is only true on the exact frame the key goes down, so this check rarely fires on
    /// contact; OnCollisionStay2D handles holding contact.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.CompareTag("Player"))
        {
            interact.gameObject.SetActive(true);
            if(Input.GetKeyDown(KeyCode.E))
            {
                LaptopSc.gameObject.SetActive(true);
            }
        }
    }
    void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.collider.CompareTag("Player") && Input.GetKeyDown(KeyCode.E))
        {
            LaptopSc.gameObject.SetActive(true);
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
        }
    }
}
