/*
 * A button handler that marks the launch as ready once the linked rocket reaches level 2, and
 * writes a status message either way.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlanetsMenu : MonoBehaviour
{
    public Text info;
    public Rocket rocket;
    public bool isReady;

    void Start()
    {
        info.text = "";
    }

    void Update()
    {
        
    }

    public void Btn()
    {
        if (rocket.level >= 2)
        {
            info.text = "Ракета готова к запуску!";
            // Once set, isReady stays true, because a failed check only changes the text.
            isReady = true;
        }
        else
            info.text = "Требуется 2 уровень ракеты!";
    }
}
