using System;
using System.IO;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a new run of the start's main scene on the engine stand-in, with no saved
// PlayerPrefs.
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // Console output is captured so that analytics events, Debug.Log lines and the vibration
        // notice can be checked as text.
        Console.SetOut(output);
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        MainScene.Load();
    }

    /// <summary>
    /// Each printed line ends with a newline, so the last element is always an empty string; that
    /// is why the four events expected below end with "".
    /// </summary>
    string[] Lines => output.ToString().Split(Environment.NewLine);

    static GameObject Find(string name) => GameObject.Find(name);

    static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    /// <summary>
    /// Engine.Reset keeps the PlayerPrefs file and only rereads it, so the new run starts with a
    /// value saved before Restart. The one frame lets every Start run.
    /// </summary>
    static void Restart()
    {
        Engine.Reset();
        MainScene.Load();
        Engine.Run(0.02f);
    }

    [Fact]
    public void MainScreenStartReportsGameStartAndVisit()
    {
        Engine.Run(0.02f);
        Assert.Contains("Analytics event game_start", Lines);
        Assert.Contains("Analytics event screen_visit screen_name=mainScreen from_screen=mainScreen", Lines);
    }

    [Fact]
    public void AnalyticsKeepsFirstInstanceAndSendsEachEventsParameters()
    {
        Assert.Same(Get<UnityAnaliticsScript>("Analytics"), UnityAnaliticsScript.Instance);
        // The copy's Awake runs inside AddComponent, since the scene is loaded and the object is
        // active, and destroys its object. A component of a destroyed object then compares equal
        // to null.
        Assert.True(new GameObject("Analytics copy").AddComponent<UnityAnaliticsScript>() == null);

        // Each expected line lists the stub's named event parameters first, skipping null ones,
        // and then the entries of the dictionary the script passes.
        UnityAnaliticsScript.ReportLevelFail("L", "9", 1.5f);
        UnityAnaliticsScript.ReportAchievementStep(2, 7, "Sky");
        UnityAnaliticsScript.ReportUserSignUp(5, "Ann");
        UnityAnaliticsScript.ReportAdSkip(true, "coins");
        Assert.Equal(new[]
        {
            "Analytics event level_fail level_index=1 lvel_fail=L lvel_score=9 time_played=1.5",
            "Analytics event achievement_step step_index=2 achievement_id=7 ach_id=7 achievement_unlocked=Sky step_id=2",
            "Analytics event user_signup authorization_network=Facebook user_id=5 user_name=Ann",
            "Analytics event ad_skip rewarded=True network=UnityAds have_reward=True what_reward=coins",
            "",
        }, Lines[^5..]);
    }

    [Fact]
    public void TapToPlayScreenShowsAtStartAndAgainOnTapToPlatActive()
    {
        Engine.Run(0.02f);
        Assert.True(Find("TapToPlay").activeSelf && Find("Lights").activeSelf && Find("UIElements").activeSelf);
        Find("TapToPlay").SetActive(false);
        Get<RunTapToPlay>("RunTapToPlay").TapToPlatActive();
        Assert.True(Find("TapToPlay").activeSelf);
    }

    [Fact]
    public void TapToPlayButtonWaitsRealTimeAndTutorialHintShowsUntilSaved()
    {
        Button button = Get<Button>("TapToPlay");
        // With scaled time stopped the real-time wait still ends. Two seconds is 100 frames, which
        // Run(2) plays without the button turning interactable, and the next frame, the 101st,
        // turns it so.
        Time.timeScale = 0;
        Engine.Run(2);
        Assert.False(button.interactable);
        Engine.Run(0.02f);
        Assert.True(button.interactable);
        Assert.True(Find("TutorialImage").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("TUTORIAL", 0));

        button.interactable = false;
        // Hiding and showing the button starts the wait anew from frame 101, so it ends at frame
        // 201; the 99 frames of Run(1.98) stop one short.
        button.gameObject.SetActive(false);
        button.gameObject.SetActive(true);
        Engine.Run(1.98f);
        Assert.False(button.interactable);
        Engine.Run(0.02f);
        Assert.True(button.interactable);

        Restart();
        Assert.False(Find("TutorialImage").activeSelf);
    }

    [Fact]
    public void SoundButtonAppliesSavedSettingAndFlipsIt()
    {
        Engine.Run(0.02f);
        SoundScript sound = Get<SoundScript>("SoundButton");
        Assert.False(Get<AudioSource>("Music").mute);
        Assert.Same(sound.SpriteSoundOn, sound.GetComponent<Image>().sprite);
        sound.ChangeSound();
        Assert.True(Get<AudioSource>("Music").mute);
        Assert.Same(sound.SpriteSoundOff, sound.GetComponent<Image>().sprite);

        // The muted setting saved by ChangeSound survives the restart and is applied again;
        // flipping it back saves 1.
        Restart();
        sound = Get<SoundScript>("SoundButton");
        Assert.True(Get<AudioSource>("Music").mute);
        Assert.Same(sound.SpriteSoundOff, sound.GetComponent<Image>().sprite);
        sound.ChangeSound();
        Assert.False(Get<AudioSource>("Music").mute);
        Assert.Equal(1, PlayerPrefs.GetInt("WC_SOUND_ON_OFF", 0));
    }

    [Fact]
    public void SoundEffectsFollowTheSoundButton()
    {
        AudioSource effect = Get<AudioSource>("SFX");
        Engine.Run(0.02f);
        Assert.False(effect.mute);
        Get<SoundScript>("SoundButton").ChangeSound();
        Engine.Run(0.02f);
        Assert.True(effect.mute);
        Get<SoundScript>("SoundButton").ChangeSound();
        Engine.Run(0.02f);
        Assert.False(effect.mute);
    }

    [Fact]
    public void PausePanelStopsScaledTimeWhileShown()
    {
        Transform parachute = Find("Parachute").transform;
        Engine.Run(0.1f);
        Find("PausePanel").SetActive(true);
        Assert.Equal(0, Time.timeScale);
        Vector3 paused = parachute.position;
        // With timeScale 0 each frame skips FixedUpdate and the physics step, so the parachute
        // stays where pausing left it.
        Engine.Run(1);
        Assert.Equal(paused, parachute.position);

        Get<PausePanelScript>("PausePanel").DisablePanel();
        Assert.False(Find("PausePanel").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Engine.Run(0.1f);
        Assert.True(parachute.position.y < paused.y);
    }

    [Fact]
    public void PersonalBestIsSavedForALaterRun()
    {
        Assert.Equal(0, Get<PlayerSaveManager>("PlayerSave").PersonalBest);
        Get<PlayerSaveManager>("PlayerSave").PersonalBest = 12.5f;
        Restart();
        Assert.Equal(12.5f, Get<PlayerSaveManager>("PlayerSave").PersonalBest);
    }

    [Fact]
    public void ScrollingObjectMovesOnlyBetweenStartMoveAndStopMove()
    {
        ScrollingObjectNew scrolling = Get<ScrollingObjectNew>("Background");
        // The test expects a StartMove made before the first frame to leave the background at y =
        // 0.
        scrolling.StartMove();
        Engine.Run(0.1f);
        Assert.Equal(0, scrolling.transform.position.y);

        scrolling.StartMove();
        Engine.Run(1);
        // Gravity scale 0 and drag 0 keep the motion linear: 50 frames of 0.02 s at -1.5 per
        // second come to -1.5, and a further second after StartMove(-3) comes to -4.5.
        Assert.Equal(-1.5f, scrolling.transform.position.y, 3);
        scrolling.StopMove();
        Engine.Run(1);
        Assert.Equal(-1.5f, scrolling.transform.position.y, 3);
        scrolling.StartMove(-3);
        Engine.Run(1);
        Assert.Equal(-4.5f, scrolling.transform.position.y, 3);
    }

    [Fact]
    public void BackgroundJumpsBackOnceBelowEnd()
    {
        Transform background = Find("Background").transform;
        // The end lies between y = -11.7, where the background stays, and -11.8, where it jumps to
        // (0, 15.07, 0) and loses its own x and z.
        background.position = new Vector3(2, -11.7f, 1);
        Engine.Run(0.02f);
        Assert.Equal(new Vector3(2, -11.7f, 1), background.position);

        background.position = new Vector3(2, -11.8f, 1);
        Engine.Run(0.02f);
        Assert.Equal(new Vector3(0, 15.07f, 0), background.position);
    }

    [Fact]
    public void CloudJumpsBackToItsStartOnceXOrYIsBelowEnd()
    {
        Transform cloud = Find("Clouds").transform;
        Engine.Run(0.02f);
        // Passing the end on x alone or on y alone is enough to send the cloud back to its start,
        // while (0.5, 0.5) is left alone.
        foreach (Vector3 past in new[] { new Vector3(-0.1f, 1, 0), new Vector3(1, -0.1f, 0) })
        {
            cloud.position = past;
            Engine.Run(0.02f);
            Assert.Equal(new Vector3(2, 3, 0), cloud.position);
        }
        cloud.position = new Vector3(0.5f, 0.5f, 0);
        Engine.Run(0.02f);
        Assert.Equal(new Vector3(0.5f, 0.5f, 0), cloud.position);
    }

    [Fact]
    public void ParachuteSwaysAndFallsUntilDisabled()
    {
        ParashuteMovementScript parachute = Get<ParashuteMovementScript>("Parachute");
        Rigidbody2D body = parachute.GetComponent<Rigidbody2D>();
        Assert.Contains(parachute.directionX, new[] { -1, 1 });
        // After one second the drag lies within the LinearDragMin and LinearDragMax the scene set,
        // gravity scale and mass lie within 1 to 2, and the sideways drift has the sign of the
        // chosen direction.
        Engine.Run(1);
        Assert.InRange(body.drag, 1, 3);
        Assert.InRange(body.gravityScale, 1, 2);
        Assert.InRange(body.mass, 1, 2);
        Vector3 moved = parachute.transform.position;
        Assert.True(moved.y < 10);
        Assert.Equal(parachute.directionX, Math.Sign(moved.x));

        parachute.enabled = false;
        Engine.Run(0.5f);
        Assert.Equal(moved, parachute.transform.position);
        parachute.enabled = true;
        Engine.Run(0.1f);
        Assert.True(parachute.transform.position.y < moved.y);
        Assert.NotEqual(moved.x, parachute.transform.position.x);
    }

    [Fact]
    public void ParachuteSwingsWithItsOwnAmplitude()
    {
        Transform parachute = Find("Parachute").transform;
        Engine.Run(0.5f);
        // The swing angle is amplitude times sin(Time.time), so dividing by the sine recovers the
        // amplitude. It must lie between 6 and 18 and still fit two seconds later.
        float amplitude = parachute.localRotation.eulerAngles.z / Mathf.Sin(Time.time);
        Assert.InRange(amplitude, 6, 18);
        Engine.Run(2);
        Assert.Equal(amplitude * Mathf.Sin(Time.time), parachute.localRotation.eulerAngles.z, 3);
    }

    [Fact]
    public void ObjectRotatesEachStepOnlyWhileEnabled()
    {
        RotateObject rotate = Get<RotateObject>("Rotator");
        Engine.Run(0.1f);
        // Five frames give 250 degrees, which is 50 a frame.
        Assert.Equal(250, rotate.transform.localRotation.eulerAngles.z);
        rotate.EnableRotate = false;
        Engine.Run(0.1f);
        Assert.Equal(250, rotate.transform.localRotation.eulerAngles.z);
    }

    [Fact]
    public void RedLinePlaysStartAndHidesOneScaledSecondAfterAnimate()
    {
        Animator animator = Get<Animator>("RedLine");
        Assert.Equal("Start", animator.state);
        Get<RedLineScript>("RedLine").Animate();
        Assert.Equal("Animate", animator.state);
        Time.timeScale = 0;
        Engine.Run(2);
        Time.timeScale = 1;
        // The two seconds at timeScale 0 add nothing to the scaled clock, so the line hides only
        // on the 50th frame after time runs again; 49 frames leave it shown.
        Engine.Run(0.98f);
        Assert.True(animator.gameObject.activeSelf);
        Engine.Run(0.02f);
        Assert.False(animator.gameObject.activeSelf);

        animator.Play("Animate");
        animator.gameObject.SetActive(true);
        Assert.Equal("Start", animator.state);
    }

    [Fact]
    public void SortingLayerIsAppliedWhenEnabledAndOnInspectorChange()
    {
        MeshRenderer renderer = Get<MeshRenderer>("Label");
        Assert.Equal("UI", renderer.sortingLayerName);
        Assert.Equal(2, renderer.sortingOrder);
        // A change through Engine.Set after loading counts as an inspector change, which calls
        // OnValidate and applies the new order at once.
        Engine.Set(Get<SortingLayerExposer>("Label"), "SortingOrder", 5);
        Assert.Equal(5, renderer.sortingOrder);
    }

    [Fact]
    public void ParticleHitOnlyDamagesThePlayer()
    {
        // The Clouds object has the default tag, so its hit prints no Damage line; only the Player
        // object carries the "Player" tag.
        Find("Particles").SendMessage("OnParticleCollision", Find("Clouds"));
        Assert.DoesNotContain("Damage", Lines);
        Find("Particles").SendMessage("OnParticleCollision", Find("Player"));
        Assert.Contains("Damage", Lines);
    }

    [Fact]
    public void VignetteFadesOutThenInAndItsVolumeGoesWithIt()
    {
        Assert.True(new GameObject("Vignette copy").AddComponent<VignettePulse>() == null);
        Engine.Run(0.02f);
        Vignette vignette = (Vignette)Get<PostProcessVolume>("Quick Volume").settings[0];
        Assert.Equal(0.96f, vignette.intensity.value, 3);
        Assert.True(vignette.color.overrideState);
        // Color channels are fractions of 1, so a blue of 140 on the 0 to 255 scale is checked as
        // 140 / 255.
        Assert.Equal(140 / 255f, vignette.color.value.b, 3);
        Engine.Run(0.5f);
        Assert.True(vignette.intensity.value <= 0);

        VignettePulse.Instance.FadeIn();
        Assert.Equal(-1, vignette.center.value.x);
        Engine.Run(0.5f);
        Assert.True(vignette.intensity.value >= 1);
        UnityEngine.Object.Destroy(Find("Vignette"));
        Assert.Null(Find("Quick Volume"));
    }

    [Fact]
    public void CharacterFallShowsDeathThenStopsTheGame()
    {
        Assert.False(Find("DeathAnimation").activeSelf);
        Engine.Run(0.02f);
        Get<ScrollingObjectNew>("Background").StartMove();
        Find("TapToPlay").SetActive(false);

        Get<VilmaFall>("Vilma").VilmaFallMethod();
        Assert.Contains("Handheld: the device vibrated", Lines);
        foreach (string sprite in new[] { "Player", "PlayerPart2", "PlayerPart3" })
        {
            Assert.Equal(0, Get<SpriteRenderer>(sprite).color.a);
        }
        Assert.True(Find("DeathAnimation").activeSelf);
        // 1.58 s is 79 frames, after which the tap-to-play screen is still hidden. The 80th frame,
        // 1.6 s after the fall, shows it, stops the background and reports game over.
        Engine.Run(1.58f);
        Assert.False(Find("TapToPlay").activeSelf);
        Engine.Run(0.02f);
        Assert.True(Find("TapToPlay").activeSelf);
        Assert.Equal(0, Get<Rigidbody2D>("Background").velocity.y);
        Assert.Contains("Analytics event game_over", Lines);
    }
}
