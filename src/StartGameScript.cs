using UnityEngine;
using Facebook.Unity;

public class StartGameScript : MonoBehaviour
{
    // Start is called before the first frame update
    // Стартовая инициализация

    void Start()
    {
        // Runs on each load of this scene, reporting a game start and a main screen visit.
        UnityAnaliticsScript.ReportGameStart();
        UnityAnaliticsScript.ReportScreenVisit("mainScreen", "mainScreen");
    }


   
}
