/*
 * Drives a sound toggle button. The on/off choice is stored in PlayerPrefs as 1 or 0, applied to
 * each listed AudioSource and shown by swapping the sprite of this object's Image. Start applies
 * the stored choice, and ChangeSound flips it, applies it and saves it.
 */
using UnityEngine;
using UnityEngine.UI;
public class SoundScript : MonoBehaviour
{
    public Sprite SpriteSoundOn;
    public Sprite SpriteSoundOff;

    public AudioSource[] audioSources;
    readonly string WC_SOUND_ON_OFF = "WC_SOUND_ON_OFF";

    void Start()
    {
        SetSoundOnOff();
    }

    public void SetSoundOnOff()
    {
        // isMuted is true when the stored value is 0, which mutes every source; a missing key reads
        // as 1, sound playing.
        bool isMuted = PlayerPrefs.GetInt(WC_SOUND_ON_OFF, 1) == 0 ? true : false;

        foreach (AudioSource source in audioSources)
        {
            source.mute = isMuted;
        }

        if (isMuted)
        {
            gameObject.GetComponent<Image>().sprite = SpriteSoundOff;
        }
        else
        {
            gameObject.GetComponent<Image>().sprite = SpriteSoundOn;
        }
    }


    public void ChangeSound()
    {

        // The state is read from PlayerPrefs, not from any source's mute flag, so the toggle
        // follows the saved value.
        bool isMuted = PlayerPrefs.GetInt(WC_SOUND_ON_OFF, 1) == 0 ? true : false;

        Debug.Log("Sound :=: BEFORE :=: " + isMuted.ToString());

        isMuted = !isMuted;

        Debug.Log("Sound :=: AFTER :=: " + isMuted.ToString());

        foreach (AudioSource source in audioSources)
        {

            source.mute = isMuted;
        }

        // Example: a stored 1 reads as not muted and flips to muted, so every source mutes, the
        // off sprite shows and 0 is saved.
        if (isMuted == true)
        {
            gameObject.GetComponent<Image>().sprite = SpriteSoundOff;
            PlayerPrefs.SetInt(WC_SOUND_ON_OFF, 0);
        }
        else
        {
            PlayerPrefs.SetInt(WC_SOUND_ON_OFF, 1);
            gameObject.GetComponent<Image>().sprite = SpriteSoundOn;
        }
    }
}
