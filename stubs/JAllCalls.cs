// Stand-in for the ad network, Google sign-in, Facebook sign-in, leaderboard and achievements that
// JAllCalls fronts on a device. Nothing is shown or sent: each call prints what the service did.
using System.Collections.Generic;
using UnityEngine;

public class JAllCalls : MonoBehaviour
{
    public static JAllCalls instance;
    static bool googleConnected;
    static int bestScore;
    static readonly List<string> achievements = new List<string>();

    void Awake()
    {
        instance = this;
    }

    public void ShowInterestitial() => Debug.Log("ad: interstitial " + ZalviLin.googleAndroidInterestitialId);
    public void ShowBanner() => Debug.Log("ad: banner shown " + ZalviLin.googleAndroidBannerId);
    public void HideBanner() => Debug.Log("ad: banner hidden " + ZalviLin.googleAndroidBannerId);
    public void ShowBannerAd() => Debug.Log("ad: banner shown " + ZalviLin.googleAndroidBannerId);
    public void HideAllHouseAds() => Debug.Log("ad: house ads hidden");
    public void ShowExitMoreGame1() => Debug.Log("ad: more games house ad");
    public void ShowAdAt(string place, float min, float max) => Debug.Log("ad: " + place + " " + ZalviLin.googleAndroidInterestitialId);
    public void ShowBigAd() => Debug.Log("ad: big ad " + ZalviLin.googleAndroidInterestitialId);

    /// <summary>The video is watched to its end: the loaded scene's script grants its reward.</summary>
    public void ShowRewardedVideo()
    {
        // The reward callback runs at once, inside this call, and always as if the video was
        // watched to its end; a real rewarded ad plays asynchronously and can fail to load or be
        // skipped.
        Debug.Log("ad: rewarded video watched " + ZalviLin.googleAndroidRewardedVideoId);
        if (Menu.instance)
            Menu.instance.OnCallBackVideo();
        else if (GameManager.instance)
            GameManager.instance.OnCallBackVideo();
    }

    public void SignInGoogle()
    {
        // Sign-in always succeeds at once, with no account or network; a real sign-in can fail or
        // be cancelled.
        googleConnected = true;
        Debug.Log("google: signed in");
        if (Menu.instance)
            Menu.instance.OnCallBackSignWithGoogle();
    }

    public void SignOutGoogle()
    {
        googleConnected = false;
        Debug.Log("google: signed out");
    }

    public bool IsConnectedWithGoogle() => googleConnected;

    public void SignInFacebook()
    {
        Debug.Log("facebook: signed in");
        if (Menu.instance)
            Menu.instance.OnCallBackSignWithFacebook();
    }

    public void SubmitScore(int score)
    {
        if (score > bestScore)
            bestScore = score;
        Debug.Log("leaderboard " + ZalviLin.googleLeaderBoardAndroidID + ": submitted " + score);
    }

    public void ShowLeaderboard() => Debug.Log("leaderboard " + ZalviLin.googleLeaderBoardAndroidID + ": best " + bestScore);

    public void UnlockAchievment(int i)
    {
        if (!achievements.Contains(ZalviLin.googleAchievementIDs[i]))
            achievements.Add(ZalviLin.googleAchievementIDs[i]);
        Debug.Log("achievement unlocked " + ZalviLin.googleAchievementIDs[i]);
    }

    public void ShowAchievement() => Debug.Log("achievements: " + string.Join(", ", achievements));

    public void ShowMoreGames() => Application.OpenURL(ZalviLin.moreGameUrlAndroid);

    public void Share() => Debug.Log("share: the game was shared");

    public void OnRate() => Debug.Log("rate: the player is asked to rate the game");
}
