/*
 * Keeps the personal best score in PlayerPrefs: the getter rereads the stored float on every
 * access, giving 0 when nothing is saved, and the setter writes the new value back under the same
 * key.
 */
using UnityEngine;
public class PlayerSaveManager : MonoBehaviour
{
   public float PersonalBest
    {
        get
        {
            personalBest = PlayerPrefs.GetFloat(PERSONAL_BEST_SCORE, 0);
            return personalBest;
        }

        set
        {
            personalBest = value;
            PlayerPrefs.SetFloat(PERSONAL_BEST_SCORE, personalBest);
        }
    }
    float personalBest;


    static readonly string PERSONAL_BEST_SCORE = "PERSONAL_BEST_SCORE";




}
