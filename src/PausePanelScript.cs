/*
 * Freezes game time while the panel is active: enabling sets Time.timeScale to 0, and disabling,
 * including through DisablePanel, sets it back to 1. Update and FixedUpdate log the current time
 * scale.
 */
using UnityEngine;
public class PausePanelScript : MonoBehaviour
{

    Animator animator;

    public bool visible;

    void Awake()
    {

    }

    void Update()
    {
        Debug.Log("UPDATE    ****    Time Scale ;=; " + Time.timeScale);
    }

    private void FixedUpdate()
    {
        Debug.Log("FIXEDUPDATE    ****    Time Scale ;=; " + Time.timeScale);
    }

    void OnEnable()
    {
        Time.timeScale = 0;
    }

    void OnDisable()
    {
        Time.timeScale = 1;
    }
    public void DisablePanel()
    {
        gameObject.SetActive(false);
    }
}
