// Stand-in for the ad services (Chartboost, AdMob) and the Google Play Games leaderboard, which
// are not rebuilt: each call prints what the service would do.
using UnityEngine;

public class AdsManager
{
    public delegate void RewardEvent();
    public static event RewardEvent OnCompleteRewardVideo;

    private static AdsManager _instance = null;

    public static AdsManager getInstance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AdsManager();
            }
            return _instance;
        }
    }

    public void ShowChartboostInterstitial()
    {
        Debug.Log("Ads: shows the Chartboost interstitial");
    }

    public void ShowAdmobInterstitial()
    {
        Debug.Log("Ads: shows the AdMob interstitial");
    }

    /// <summary>
    /// The video is taken as watched to its end, which the real service reports with the event.
    /// </summary>
    public void ShowRewarededVideo()
    {
        Debug.Log("Ads: plays the rewarded video to its end");
        if (OnCompleteRewardVideo != null)
        {
            OnCompleteRewardVideo();
        }
    }

    public void ShowPlayGameLeaderboards()
    {
        Debug.Log("Leaderboards: shows " + RaceOfTimesIDS.leaderboard_high_scores);
    }

    public void PostScoreToGooglePlayLeaderboards(int score)
    {
        Debug.Log("Leaderboards: posts " + score + " to " + RaceOfTimesIDS.leaderboard_high_scores);
    }
}
