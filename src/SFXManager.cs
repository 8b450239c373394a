/*
 * Mutes or unmutes this object's AudioSource to match the AudioManager sound setting, rechecked
 * every physics step but only while the scene at build index 0 is active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SFXManager : MonoBehaviour
{


    AudioSource audioSource;

    void Awake()
    {
        audioSource=GetComponent<AudioSource>();
    }

    private void FixedUpdate()
    {
        if (SceneManager.GetActiveScene().buildIndex == 0)
        {
            SetAudioSource();
        }
    }


    void SetAudioSource()
    {
        audioSource.mute = !AudioManager.mInstance.GetSoundOnOff();
    }




}
