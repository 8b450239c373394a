/*
 * Forwards game, screen, level, achievement, sign-up and ad events to Unity Analytics through
 * static wrappers around AnalyticsEvent, each adding a small dictionary of custom parameters. The
 * MonoBehaviour part only keeps one instance alive across scene loads through the static Instance
 * field. The report methods never read Instance, so callers invoke them by class name.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class UnityAnaliticsScript : MonoBehaviour {


	/// <summary>
	/// Set by the first instance to run Awake; any later instance destroys its own gameObject.
	/// </summary>
	public static UnityAnaliticsScript Instance = null;

	/// <summary>
	/// The first Awake claims Instance, and DontDestroyOnLoad keeps that object through scene
	/// changes.
	/// </summary>
	void Awake() {
		if (Instance == null) {
			Instance = this;
		} else if (Instance != this) {
			Destroy(gameObject);
			
		}
		DontDestroyOnLoad(gameObject);
	}

	

	/// <summary>
	/// Reports the screen visit.
	/// </summary>
	/// <param name="screenName">Screen name.</param>
	public static void ReportScreenVisit(string screenName, string currentScreenName) {
		// screenName becomes the event's screen and currentScreenName goes into "from_screen", so
		// callers pass the destination first and the current screen second.
		AnalyticsEvent.ScreenVisit (screenName, new Dictionary<string, object> () {
			{ "from_screen", currentScreenName }
		});

	}

	/// <summary>
	/// Reports the game start.
	/// </summary>
	public static void ReportGameStart() {
		// Null means no custom parameters are attached.
		AnalyticsEvent.GameStart (null);
	}

	/// <summary>
	/// Reports the game over.
	/// </summary>
	public static void ReportGameOver() {
		AnalyticsEvent.GameOver();
	}


	public static void ReportLevelStart(string level) {
		// The level index is always 1, so levels are told apart only by the level string in the
		// custom parameters.
		AnalyticsEvent.LevelStart (1, new Dictionary<string, object> () {
			{ "lvel_started",level}
		});
	}


	public static void ReportLevelCompleted(string level) {
		AnalyticsEvent.LevelComplete (1, new Dictionary<string, object> () {
			{ "lvel_complete",level}
		});
	}

	public static void ReportLevelFail(string level, string score, float timePlayed ) {
		// Score is sent as a string and timePlayed as a float, both beside the level.
		AnalyticsEvent.LevelFail(1, new Dictionary<string, object> () {
			{ "lvel_fail",level},
			{ "lvel_score", score},
			{ "time_played", timePlayed }
		});
	}

	public static void ReportLevelQuit(string level) {
		AnalyticsEvent.LevelQuit(1, new Dictionary<string, object> () {
			{ "lvel_quit",level}
		});
	}

	public static void ReportFirstInteraction(string interaction, string what) {
		AnalyticsEvent.FirstInteraction(interaction, new Dictionary<string, object> () {
			{ "firtst_interaction",what}
		});
	}

	public static void ReportAchievementUnlocked(int achId, string achievementName) {
		// achId is sent twice: converted to a string as the achievement id, and as an int under
		// "ach_id".
		AnalyticsEvent.AchievementUnlocked(achId.ToString(), new Dictionary<string, object> () {
			{ "ach_id",achId},
			{ "achievement_unlocked",achievementName},
		});
	}

	public static void ReportAchievementStep(int stepId, int achId, string achievementName) {
		// stepId serves as the step index and is also repeated as a custom parameter.
		AnalyticsEvent.AchievementStep(stepId, achId.ToString(), new Dictionary<string, object> () {
			{ "ach_id",achId},
			{ "achievement_unlocked",achievementName},
			{ "step_id",stepId}
		});
	}


	public static void ReportUserSignUp(int userID, string user_name) {
		// The network is always Facebook, whatever the caller's account.
		AnalyticsEvent.UserSignup(AuthorizationNetwork.Facebook, new Dictionary<string, object> () {
			{ "user_id",userID},
			{ "user_name",user_name}
		});
	}



	public static void ReportAdOffer(bool reward, string reward_what) {
		// All ad reports name UnityAds and pass null as the third argument. The reward flag is
		// sent both as the event's own argument and as "have_reward".
		AnalyticsEvent.AdOffer(reward, AdvertisingNetwork.UnityAds,null,  new Dictionary<string, object> {
			{ "have_reward", reward },
			{ "what_reward", reward_what }
		});
	}

	public static void ReportAdStart(bool reward, string reward_what) {
		AnalyticsEvent.AdStart(reward, AdvertisingNetwork.UnityAds, null, new Dictionary<string, object> {
			{ "have_reward", reward },
			{ "what_reward", reward_what }
		});
	}

	public static void ReportAdComplete(bool reward, string reward_what) {
		AnalyticsEvent.AdComplete(reward, AdvertisingNetwork.UnityAds, null, new Dictionary<string, object> {
			{ "have_reward", reward },
			{ "what_reward", reward_what }
		});
	}

	public static void ReportAdSkip(bool reward, string reward_what) {
		AnalyticsEvent.AdSkip(reward, AdvertisingNetwork.UnityAds,null, new Dictionary<string, object> {
			{ "have_reward", reward },
			{ "what_reward", reward_what }
		});
	}

	public static void ReportPostAdAction(bool reward, string reward_what) {
		AnalyticsEvent.PostAdAction(reward, AdvertisingNetwork.UnityAds,null, new Dictionary<string, object> {
			{ "have_reward", reward },
			{ "what_reward", reward_what }
		});
	}


}
