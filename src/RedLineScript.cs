/*
 * Plays the Start clip each time the object is enabled. Animate plays a second clip and schedules
 * Disable one second later, which deactivates the object, and IsUsed is a plain stored flag.
 */
using UnityEngine;
public class RedLineScript : MonoBehaviour
{

    [SerializeField]
    bool isUsed;
    Animator anim;

    private void Awake()
    {
        anim = GetComponent<Animator>();
    }

    public bool IsUsed
    {
        get { return isUsed; }
        set { isUsed = value; }
    }

    void OnEnable()
    {
        anim.Play("Start");
    }
    public void Animate()
    {
        anim.Play("Animate");
        Invoke("Disable", 1.0f);
    }

    public void Disable()
    {
        gameObject.SetActive(false);
    }
}
