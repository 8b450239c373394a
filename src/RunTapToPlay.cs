/*
 * Activates the tap-to-play, lights and UI objects when the scene starts; TapToPlatActive
 * reactivates only the tap-to-play object.
 */
using UnityEngine;
 
public class RunTapToPlay : MonoBehaviour
{
    public GameObject TapToPlay;
    public GameObject Lights;
    public GameObject UIElements;
       

    void Start()
    {
        TapToPlay.SetActive(true);
        Lights.SetActive(true);
        UIElements.SetActive(true);

    }

    public void TapToPlatActive()
    {
        TapToPlay.SetActive(true);
    }
}
