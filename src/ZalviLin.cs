/// <summary>
/// Holds the game's external settings as public static string fields: remote image and XML
/// addresses, store and channel links, Unity and AdMob identifiers for Android and iOS, and
/// leaderboard, achievement and cloud identifiers. The fields are static and not readonly, so any
/// code can read them without an instance and can also reassign them at run time, with the change
/// seen everywhere.
/// </summary>
public class ZalviLin {
    public static string imagePathUrl = "https://images.example/allurl-mg/";
    public static string xmlUrl = "http://games.example/mobilegames/datagames/horseridingsimulator.xml";
    public static string moreGameUrlAndroid = "https://play.google.com/store/apps/dev?id=YOUR_DEVELOPER_ID";

    public static string unityAndroidId = "YOUR_UNITY_ANDROID_GAME_ID";
    public static string unityIOSId = "YOUR_UNITY_IOS_GAME_ID";
    /// <summary>
    /// Each AdMob identifier appears once for Android and once for iOS, under field names that
    /// differ only in the platform word.
    /// </summary>
    public static string googleAndroidAppId = "YOUR_ADMOB_ANDROID_APP_ID";
    public static string googleAndroidBannerId = "YOUR_ADMOB_ANDROID_BANNER_ID";
    public static string googleAndroidInterestitialId = "YOUR_ADMOB_ANDROID_INTERSTITIAL_ID";
    public static string googleAndroidRewardedVideoId = "YOUR_ADMOB_ANDROID_REWARDED_VIDEO_ID";
    public static string googleIOSAppId = "YOUR_ADMOB_IOS_APP_ID";
    public static string googleIOSBannerId = "YOUR_ADMOB_IOS_BANNER_ID";
    public static string googleIOSInterestitialId = "YOUR_ADMOB_IOS_INTERSTITIAL_ID";
    public static string googleIOSRewardedVideoId = "YOUR_ADMOB_IOS_REWARDED_VIDEO_ID";

    public static string rateUrlIOS = "";

    /// <summary>
    /// The leaderboard's name and ID are kept in separate fields.
    /// </summary>
    public static string googleLeaderBoardAndroidName = "leaderboard_best_rider";
    public static string googleLeaderBoardAndroidID = "YOUR_LEADERBOARD_ID";
   	/// <summary>
   	/// The initializer fixes the length at ten entries, so each achievement is reached by its
   	/// position in this order.
   	/// </summary>
   	public static string[] googleAchievementIDs = {"YOUR_ACHIEVEMENT_ID_1", "YOUR_ACHIEVEMENT_ID_2", "YOUR_ACHIEVEMENT_ID_3", "YOUR_ACHIEVEMENT_ID_4", "YOUR_ACHIEVEMENT_ID_5", "YOUR_ACHIEVEMENT_ID_6", "", "", "", ""};

    public static string cloudId = "YOUR_CLOUD_PROJECT_ID";

   	// ==============================================CHANNEL_NAME==============================================
   	public static string youTubeSubUrl = "https://www.youtube.com/channel/YOUR_CHANNEL_ID";
    // ==============================================CHANNEL_NAME==============================================
}
