/*
 * Shows the tap-to-play panel and makes its button interactable delayOnClick seconds after each
 * enable. The TUTORIAL key stays 0 until that first delay ends and is then set to 1, so on later
 * loads Awake hides the tutorial image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TapToPlayPanel : MonoBehaviour
{
    int tutorial;
    static readonly string TUTORIAL = "TUTORIAL";

    public int Tutorial
    {
        get
        {
            tutorial = PlayerPrefs.GetInt(TUTORIAL, 0);
            return tutorial;
        }

        set
        {
            tutorial = value;
            PlayerPrefs.SetInt(TUTORIAL, tutorial);
        }
    }

    public GameObject TutorialImage;  // Вывод строки - Жми чтобы играть

    public float delayOnClick = 2f;  // Задержка чтобы небыло перезагрузки сцены

    private void Awake()
    {
        if (Tutorial > 0)
        {
            TutorialImage.SetActive(false);
        }
    }

    private void OnEnable()
    {
        

        StartCoroutine(EnableClick());
    }

    void Update()
    {

       


    }

    IEnumerator EnableClick()
    {
        // Задержка перед включением кнопки 

        yield return new WaitForSecondsRealtime(delayOnClick);


        // The wait runs on unscaled time, so it still ends while Time.timeScale is 0.
        GetComponent<UnityEngine.UI.Button>().interactable = true;

        if (Tutorial == 0)
        {
            Tutorial = 1;
        }

    }
}
