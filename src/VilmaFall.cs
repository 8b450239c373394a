/*
 * Plays a death sequence by swapping the visible character for a death animation and, after a
 * fixed delay, telling the game controller to stop. Awake takes child 0 as the character and child
 * 1 as the animation, then hides the animation. VilmaFallMethod reveals the animation and
 * schedules StopGame.
 */
using UnityEngine;

public class VilmaFall : MonoBehaviour
{
    GameObject character;
    GameObject DeathAnimation;
    Animator DeathAnim;

    float animationTime;

    //_______________Functions_______________________________________________________//
    void Awake()
    {
        character = gameObject.transform.GetChild(0).gameObject;
        DeathAnimation = gameObject.transform.GetChild(1).gameObject;
        // Read before deactivation; stays 0 while the animator has not yet evaluated a clip.
        AnimatorClipInfo[] clipInfo = DeathAnimation.GetComponent<Animator>().GetCurrentAnimatorClipInfo(0);
        // This value is only written to the log; the stop delay below does not use it.
        if (clipInfo.Length > 0) animationTime = clipInfo[0].clip.length;
        Debug.Log("Death Animation Time Lenght :=: " + animationTime);
        DeathAnimation.SetActive(false);
    }

    public void VilmaFallMethod()
    {
        Handheld.Vibrate();
        Debug.Log("Death Animation Time Lenght :=: " + animationTime);
        Color color = Color.clear;
        // Setting the color to clear hides the root sprite and its children 2 and 3 while keeping
        // the objects active.
        character.GetComponent<SpriteRenderer>().color = color;
        character.transform.GetChild(2).GetComponent<SpriteRenderer>().color = color;
        character.transform.GetChild(3).GetComponent<SpriteRenderer>().color = color;
        DeathAnimation.SetActive(true);
        // Invoke finds the method by its string name, so renaming StopGame breaks this call
        // without a compile error.
        Invoke("StopGame", 1.6f);
    }

    void StopGame()
    {
        GameControlScript.Instance.StopGame(true);
    }
    //_______________________________________________________________________________//
}
