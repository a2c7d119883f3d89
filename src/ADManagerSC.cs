/*
 * Each public entry point hands ShowRewardedAd a reward callback and a no-ad callback that fetch
 * the asking scene's singleton only when they run, so that scene must still be loaded when the
 * video's result arrives. Start keeps the manager across scene loads and initializes the ad
 * service once with gameId, and the placement is checked for readiness before every showing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows rewarded videos and hands a video watched to the end to the scene that asked for it. When
/// no video can be shown, that scene's no-ad popup opens instead; a skipped video gives nothing.
/// </summary>
public class ADManagerSC : Singleton<ADManagerSC>
{
    public string gameId = "YOUR_GAME_ID";
    public string placementId = "rewardedVideo";

    void Start()
    {
        DontDestroyOnLoad(gameObject);
        Advertisement.Initialize(gameId);
    }

    public void ShowRewardedAd_Coin()
    {
        ShowRewardedAd(() => MainSceneSC.GetInstance().watchCoinAd(), () => MainSceneSC.GetInstance().showNoAdPopup());
    }

    public void ShowRewardedAd_Key()
    {
        ShowRewardedAd(() => MainSceneSC.GetInstance().watchKeyAd(), () => MainSceneSC.GetInstance().showNoAdPopup());
    }

    public void ShowRewardedAd_Dia()
    {
        ShowRewardedAd(() => MainSceneSC.GetInstance().watchDiaAd(), () => MainSceneSC.GetInstance().showNoAdPopup());
    }

    public void ShowRewardedAd_Field()
    {
        ShowRewardedAd(() => GamePlaySC.GetInstance().watchAD(), () => GamePlaySC.GetInstance().showNoAdPopup());
    }

    public void ShowRewardedAd_Tower()
    {
        ShowRewardedAd(() => TowerPlaySC.GetInstance().watchAD(), () => TowerPlaySC.GetInstance().showNoAdPopup());
    }

    public void ShowRewardedAd_Boss()
    {
        ShowRewardedAd(() => BossPlaySC.GetInstance().watchAD(), () => BossPlaySC.GetInstance().showNoAdPopup());
    }

    void ShowRewardedAd(System.Action watched, System.Action noAd)
    {
        // When the placement is not ready, the no-ad callback runs at once and no video is
        // requested.
        if (!Advertisement.IsReady(placementId))
        {
            noAd();
            return;
        }
        ShowOptions options = new ShowOptions();
        // The result arrives through this callback, which may run after Show has returned.
        options.resultCallback = (ShowResult result) =>
        {
            if (result == ShowResult.Finished)
            {
                watched();
            }
            else if (result == ShowResult.Failed)
            {
                noAd();
            }
        };
        Advertisement.Show(placementId, options);
    }
}
