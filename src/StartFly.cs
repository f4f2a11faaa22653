using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class StartFly : MonoBehaviour
{
    public Text interact;
    public PlanetsMenu PM;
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
        if (isPlayerInRange && Input.GetKeyDown(KeyCode.E) && PM.isReady == true)
        {
            // Scene build index 2 is the next location.
            SceneManager.LoadScene(2);
        }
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
            isPlayerInRange = true;
        }
    }
    void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.collider.CompareTag("Player"))
        {
            interact.gameObject.SetActive(false);
            isPlayerInRange = false;
        }
    }
}
