/*
 * Shows a full-strength vignette as soon as the scene starts, then fades it out, and can fade it
 * back in on request. Start builds a runtime Vignette and registers it in a post-processing
 * volume. It then runs the FadeOut coroutine. FadeIn cancels that coroutine and raises the
 * intensity again. The volume is released in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

public class VignettePulse : MonoBehaviour
{
    /// <summary>
    /// The first instance to wake becomes the shared one, and any later copy destroys its own
    /// GameObject.
    /// </summary>
    public static VignettePulse Instance = null;

    PostProcessVolume m_Volume;
    Vignette m_Vignette;

    [SerializeField]
    float FadeDuration;

    private void Awake()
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

    private void Start()
    {    
        m_Vignette = ScriptableObject.CreateInstance<Vignette>();

        m_Vignette.center.Override(new Vector2(0.46f, 0.26f));
        
        m_Vignette.color.Override(new Color(98 / 255f, 81 / 255f, 140 / 255f));

        m_Vignette.smoothness.Override(0.712f);
        m_Vignette.roundness.Override(1);
        m_Vignette.rounded.Override(true);
        m_Vignette.intensity.Override(1);
        m_Vignette.enabled.Override(true);

        // Priority 100 lets this volume win over lower-priority volumes on the same layer.
        m_Volume = PostProcessManager.instance.QuickVolume(gameObject.layer, 100f, m_Vignette);

        StartCoroutine(FadeOut());
    }

    IEnumerator FadeOut()
    {
        while (m_Vignette.intensity.value > 0)
        {
            // The last frame can step past 0, leaving a small negative intensity.
            m_Vignette.intensity.value -= Time.deltaTime * FadeDuration;
            yield return null;
        }
    }

    public void FadeIn()
    {
        m_Vignette.center.Override(new Vector2(-1f, -1f));
        // Stopping FadeOut first keeps the two loops from pushing the intensity in opposite
        // directions on the same frame.
        StopAllCoroutines();
        StartCoroutine(fadeIn());
    }

    IEnumerator fadeIn()
    {
        while (m_Vignette.intensity.value < 1)
        {
            m_Vignette.intensity.value += Time.deltaTime * FadeDuration;
            yield return null;
        }
    }

    void OnDestroy()
    {
        // Destroys the volume made by QuickVolume in Start, along with its profile.
        RuntimeUtilities.DestroyVolume(m_Volume, true);
    }
}
