// Stand-ins of the outside packages that src/ uses: the analytics service (events are printed,
// nothing is sent anywhere), the post-processing renderer (volumes hold their settings, nothing is
// rendered) and the social SDK (only its namespace).
using System;
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public enum AuthorizationNetwork { Facebook }

    public enum AdvertisingNetwork { UnityAds }

    /// <summary>
    /// The methods here return nothing, while the real AnalyticsEvent methods return an
    /// AnalyticsResult.
    /// </summary>
    public static class AnalyticsEvent
    {
        // Prints the event's name, then its own parameters, then the caller's.
        static void Send(string eventName, IDictionary<string, object> eventData, params object[] parameters)
        {
            string line = "Analytics event " + eventName;
            for (int i = 0; i < parameters.Length; i += 2)
            {
                if (parameters[i + 1] != null) line += " " + parameters[i] + "=" + parameters[i + 1];
            }
            foreach (KeyValuePair<string, object> pair in eventData ?? new Dictionary<string, object>())
            {
                line += " " + pair.Key + "=" + pair.Value;
            }
            Console.WriteLine(line);
        }

        static void Ad(string eventName, bool rewarded, AdvertisingNetwork network, string placementId, IDictionary<string, object> eventData) =>
            Send(eventName, eventData, "rewarded", rewarded, "network", network, "placement_id", placementId);

        public static void ScreenVisit(string screenName, IDictionary<string, object> eventData) => Send("screen_visit", eventData, "screen_name", screenName);
        public static void GameStart(IDictionary<string, object> eventData) => Send("game_start", eventData);
        public static void GameOver() => Send("game_over", null);
        public static void LevelStart(int levelIndex, IDictionary<string, object> eventData) => Send("level_start", eventData, "level_index", levelIndex);
        public static void LevelComplete(int levelIndex, IDictionary<string, object> eventData) => Send("level_complete", eventData, "level_index", levelIndex);
        public static void LevelFail(int levelIndex, IDictionary<string, object> eventData) => Send("level_fail", eventData, "level_index", levelIndex);
        public static void LevelQuit(int levelIndex, IDictionary<string, object> eventData) => Send("level_quit", eventData, "level_index", levelIndex);
        public static void FirstInteraction(string actionId, IDictionary<string, object> eventData) => Send("first_interaction", eventData, "action_id", actionId);

        public static void AchievementUnlocked(string achievementId, IDictionary<string, object> eventData) =>
            Send("achievement_unlocked", eventData, "achievement_id", achievementId);

        public static void AchievementStep(int stepIndex, string achievementId, IDictionary<string, object> eventData) =>
            Send("achievement_step", eventData, "step_index", stepIndex, "achievement_id", achievementId);

        public static void UserSignup(AuthorizationNetwork authorizationNetwork, IDictionary<string, object> eventData) =>
            Send("user_signup", eventData, "authorization_network", authorizationNetwork);

        public static void AdOffer(bool rewarded, AdvertisingNetwork network, string placementId, IDictionary<string, object> eventData) =>
            Ad("ad_offer", rewarded, network, placementId, eventData);
        public static void AdStart(bool rewarded, AdvertisingNetwork network, string placementId, IDictionary<string, object> eventData) =>
            Ad("ad_start", rewarded, network, placementId, eventData);
        public static void AdComplete(bool rewarded, AdvertisingNetwork network, string placementId, IDictionary<string, object> eventData) =>
            Ad("ad_complete", rewarded, network, placementId, eventData);
        public static void AdSkip(bool rewarded, AdvertisingNetwork network, string placementId, IDictionary<string, object> eventData) =>
            Ad("ad_skip", rewarded, network, placementId, eventData);
        public static void PostAdAction(bool rewarded, AdvertisingNetwork network, string placementId, IDictionary<string, object> eventData) =>
            Ad("post_ad_action", rewarded, network, placementId, eventData);
    }
}

namespace UnityEngine.Rendering.PostProcessing
{
    public class ParameterOverride<T>
    {
        public T value;
        public bool overrideState;

        public void Override(T x)
        {
            overrideState = true;
            value = x;
        }
    }

    public class FloatParameter : ParameterOverride<float> { }
    public class BoolParameter : ParameterOverride<bool> { }
    public class ColorParameter : ParameterOverride<Color> { }
    public class Vector2Parameter : ParameterOverride<Vector2> { }

    public class PostProcessEffectSettings : ScriptableObject
    {
        public BoolParameter enabled = new BoolParameter();
    }

    public class Vignette : PostProcessEffectSettings
    {
        public ColorParameter color = new ColorParameter();
        public Vector2Parameter center = new Vector2Parameter();
        public FloatParameter intensity = new FloatParameter();
        public FloatParameter smoothness = new FloatParameter();
        public FloatParameter roundness = new FloatParameter();
        public BoolParameter rounded = new BoolParameter();
    }

    // A volume is an object of its own that holds the settings it was made with.
    public class PostProcessVolume : Component
    {
        public float priority;
        public PostProcessEffectSettings[] settings;
    }

    public class PostProcessManager
    {
        public static readonly PostProcessManager instance = new PostProcessManager();

        /// <summary>
        /// The real QuickVolume also marks the volume global and wraps the settings in a new
        /// profile; here they are only stored on the volume.
        /// </summary>
        public PostProcessVolume QuickVolume(int layer, float priority, params PostProcessEffectSettings[] settings)
        {
            PostProcessVolume volume = new GameObject("Quick Volume") { layer = layer }.AddComponent<PostProcessVolume>();
            volume.priority = priority;
            volume.settings = settings;
            return volume;
        }
    }

    public static class RuntimeUtilities
    {
        /// <summary>
        /// destroyProfile is ignored here; the real method also destroys the volume's profile when
        /// it is true.
        /// </summary>
        public static void DestroyVolume(PostProcessVolume volume, bool destroyProfile)
        {
            if (volume != null) Object.Destroy(volume.gameObject);
        }
    }
}

namespace Facebook.Unity
{
    // Only the namespace is used by src/.
    public static class FB { }
}
