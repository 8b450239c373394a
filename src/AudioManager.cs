using UnityEngine;
public class AudioManager : MonoBehaviour
{
    public static AudioManager mInstance = null;

    // The key SoundScript saves the sound button's state under.
    static readonly string WC_SOUND_ON_OFF = "WC_SOUND_ON_OFF";

    void Awake()
    {
        // Keeps the first instance; any later copy destroys its own GameObject.
        if (mInstance == null)
        {
            mInstance = this;
        }
        else if (mInstance != this)
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// True while sound is on: 1 or a missing key is on, 0 is off.
    /// </summary>
    public bool GetSoundOnOff()
    {
        return PlayerPrefs.GetInt(WC_SOUND_ON_OFF, 1) != 0;
    }
}
