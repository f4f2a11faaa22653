using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour
{

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Loads whatever scene sits at build index 1 in the build settings.
    /// </summary>
    public void LevelStart()
    {
        SceneManager.LoadScene(1);
    }
}
