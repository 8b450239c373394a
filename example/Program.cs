// The start: does the engine's part. It builds the game's main scene in code, as the scene file
// would, and plays it on the engine stand-in with lines from standard input: "<object> <method>
// [value]" sends that message as a button's On Click does, "wait <seconds>" runs the frame loop.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class MainScene
{
    /// <summary>
    /// Parents the new object under parent's transform, or leaves it at the root when parent is
    /// null. During the build SetActive sends nothing, so shown only decides which scripts get
    /// Awake and OnEnable when the build ends.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool shown = true)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent?.transform;
        made.SetActive(shown);
        return made;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

    // A scrolling object: a body without gravity that only its velocity moves.
    static ScrollingObjectNew Scrolling(string name, float x, float y)
    {
        // With gravityScale 0 and drag left at 0, each physics step leaves the velocity unchanged,
        // so only that velocity moves the body.
        Rigidbody2D body = Add<Rigidbody2D>(name);
        body.gravityScale = 0;
        body.transform.position = new Vector3(x, y, 0);
        return body.gameObject.AddComponent<ScrollingObjectNew>();
    }

    static Animator Animator(GameObject owner, string clip, float length)
    {
        Animator animator = owner.AddComponent<Animator>();
        animator.clips = new[] { new AnimationClip { name = clip, length = length } };
        return animator;
    }

    public static void Load()
    {
        // No script gets Awake or OnEnable until this callback returns. Fields set after each Add,
        // such as scrollingObjects or TapToPlay, are therefore in place before any Awake reads
        // them.
        Engine.Load(() =>
        {
            Add<StartGameScript>("StartGame");
            Add<UnityAnaliticsScript>("Analytics");
            Add<AudioManager>("AudioManager");
            Add<AudioSource>("SFX").gameObject.AddComponent<SFXManager>();
            SoundScript sound = Add<Image>("SoundButton").gameObject.AddComponent<SoundScript>();
            sound.SpriteSoundOn = new Sprite { name = "SoundOn" };
            sound.SpriteSoundOff = new Sprite { name = "SoundOff" };
            sound.audioSources = new[] { Add<AudioSource>("Music") };

            RunTapToPlay run = Add<RunTapToPlay>("RunTapToPlay");
            // The tests expect RunTapToPlay to show TapToPlay, Lights and UIElements in the first
            // frame, and the button to turn interactable only after two seconds of real time.
            run.TapToPlay = Make("TapToPlay", null, false);
            run.TapToPlay.AddComponent<Button>().interactable = false;
            run.TapToPlay.AddComponent<TapToPlayPanel>().TutorialImage = Make("TutorialImage", run.TapToPlay);
            run.Lights = Make("Lights", null, false);
            run.UIElements = Make("UIElements", null, false);
            Make("PausePanel", null, false).AddComponent<PausePanelScript>();
            Add<PlayerSaveManager>("PlayerSave");

            ScrollingObjectNew background = Scrolling("Background", 0, 0);
            background.gameObject.AddComponent<RepeatingBackground>();
            // The tests expect the clouds to jump back to this start of (2, 3).
            ScrollingObjectNew clouds = Scrolling("Clouds", 2, 3);
            clouds.gameObject.AddComponent<RepeatingCloudsScript>();
            GameControlScript control = Add<GameControlScript>("GameControl");
            control.scrollingObjects = new[] { background, clouds };
            control.runTapToPlay = run;

            ParashuteMovementScript parachute = Add<Rigidbody2D>("Parachute").gameObject.AddComponent<ParashuteMovementScript>();
            parachute.transform.position = new Vector3(0, 10, 0);
            parachute.directions = new[]
            {
                new ParashuteMovementScript.Directions { Direction = "Left", value = -1 },
                new ParashuteMovementScript.Directions { Direction = "Right", value = 1 },
            };
            Engine.Set(parachute, "LinearDragMin", 1f);
            Engine.Set(parachute, "LinearDragMax", 3f);
            parachute.gameObject.AddComponent<ParashuteRotationScript>();
            Add<RotateObject>("Rotator");
            Animator(Make("RedLine"), "Start", 0.5f).gameObject.AddComponent<RedLineScript>();
            Add<MeshRenderer>("Label").gameObject.AddComponent<SortingLayerExposer>();
            Add<ParticleDetectObject>("Particles");
            Engine.Set(Add<VignettePulse>("Vignette"), "FadeDuration", 2f);

            // VilmaFall reads its character at child 0, with sprites at its children 2 and 3, and
            // its death animation at child 1.
            GameObject vilma = Add<VilmaFall>("Vilma").gameObject;
            // Children are indexed in the order they are parented, so Player must be made before
            // DeathAnimation for VilmaFall's indices to hold. The four parts become Player's
            // children 0 to 3, and the tag is what the particle hit is tested against.
            GameObject player = Add<SpriteRenderer>("Player", vilma).gameObject;
            player.tag = "Player";
            for (int i = 0; i < 4; i++) Add<SpriteRenderer>("PlayerPart" + i, player);
            Animator(Make("DeathAnimation", vilma), "Death", 1.2f);
        });
    }
}

public static class Program
{
    public static void Main()
    {
        MainScene.Load();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length < 2) continue;
            float number;
            // The last word is parsed with the invariant culture, whatever the machine's culture;
            // when it is not a number, number stays 0.
            bool isNumber = float.TryParse(words[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
            GameObject target = GameObject.Find(words[0]);
            // "wait 1" runs Math.Round(1 / 0.02) = 50 frames. "SetActive" shows the object for any
            // nonzero number and hides it otherwise. Any other method gets no argument from a
            // two-word line, gets the number when the last word parses, and otherwise gets the
            // object named by the third word.
            if (words[0] == "wait") Engine.Run(number);
            else if (words[1] == "SetActive") target.SetActive(number != 0);
            else target.SendMessage(words[1], words.Length < 3 ? null : isNumber ? number : GameObject.Find(words[2]));
            // "shown" is the object's own flag, so a shown child of a hidden parent still prints
            // as shown.
            foreach (GameObject shown in Engine.Objects)
            {
                Vector3 at = shown.transform.position;
                Console.WriteLine(FormattableString.Invariant(
                    $"{shown.name} {(shown.activeSelf ? "shown" : "hidden")} x={at.x:0.00} y={at.y:0.00} z={shown.transform.localRotation.eulerAngles.z:0.0} timeScale={Time.timeScale}"));
            }
        }
    }
}
