/*
 * Keeps the first instance as the shared Instance and destroys the object of any later copy.
 * StopGame halts every listed scrolling object; with gameOver it also reports game over to
 * analytics and shows the tap-to-play screen again.
 */
using UnityEngine;
public class GameControlScript : MonoBehaviour
{
    public static GameControlScript Instance = null;

    public ScrollingObjectNew[] scrollingObjects;
    public RunTapToPlay runTapToPlay;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else if (Instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void StopGame(bool gameOver)
    {
        foreach (ScrollingObjectNew scrollingObject in scrollingObjects)
        {
            scrollingObject.StopMove();
        }

        if (gameOver)
        {
            UnityAnaliticsScript.ReportGameOver();
            runTapToPlay.TapToPlatActive();
        }
    }
}
