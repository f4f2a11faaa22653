using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartFly : MonoBehaviour
{
    public Text interact;
    public PlanetsMenu PM;

    void Start()
    {
        
    }

    void Update()
    {
        
    }
    /// <summary>
    /// Contact alone shows the prompt; launching needs E plus PlanetsMenu readiness, set from the
    /// laptop menu.
    /// </summary>
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.CompareTag("Player"))
        {
            interact.gameObject.SetActive(true);
            if(Input.GetKeyDown(KeyCode.E) && PM.isReady == true)
            {
                // Scene build index 2 is the next location.
                SceneManager.LoadScene(2);
            }
        }
    }
    void OnCollisionStay2D(Collision2D collision)
    {
        if (collision.collider.CompareTag("Player") && Input.GetKeyDown(KeyCode.E))
        {
            // Repeats the key check from the outer condition; launch still depends on isReady.
            if(Input.GetKeyDown(KeyCode.E) && PM.isReady == true)
            {
                SceneManager.LoadScene(2);
            }
        }
    }
    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.collider.CompareTag("Player"))
        {
            interact.gameObject.SetActive(false);
        }
    }
}
