using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Clicking the button starts a rewarded video for myPlacementId; the score reward is granted only
/// when the ad reports it finished.
/// </summary>
[RequireComponent(typeof(Button))]
public class RewardedAdsButton : MonoBehaviour, IUnityAdsListener
{

    /// <summary>
    /// Must match a rewarded placement configured for the game, or OnUnityAdsReady never enables
    /// the button.
    /// </summary>
    public string myPlacementId = "rewardedVideo";

    Button myButton;
    /// <summary>
    /// The second Initialize argument is true, so ads run in test mode with this id.
    /// </summary>
    string gameId = "YOUR_UNITY_ADS_GAME_ID";


    // Initialize the Ads listener and service:
    void Start()
    {
        //获取Button组件
        myButton = GetComponent<Button>();

        // Set interactivity to be dependent on the Placement’s status:
        myButton.interactable = Advertisement.IsReady(myPlacementId);

        // Map the ShowRewardedVideo function to the button’s click listener:
        if (myButton)
        {
            // If Start runs again, the listener is added a second time, and one click would call
            // Show twice.
            myButton.onClick.AddListener(ShowRewardedVideo);
        }

        // Initialize the Ads listener and service:
        Advertisement.AddListener(this);
        // The listener is registered before Initialize so a ready callback that fires during
        // startup still reaches this object.
        Advertisement.Initialize(gameId, true);
    }

    // The ad service is static and outlives this button, so the listener leaves with it.
    void OnDestroy()
    {
        Advertisement.RemoveListener(this);
    }

    //显示视频广告触发
    void ShowRewardedVideo()
    {
        // Not awaited: the result arrives later through OnUnityAdsDidFinish.
        Advertisement.Show(myPlacementId);
    }

    // Implement IUnityAdsListener interface methods:
    public void OnUnityAdsReady(string placementId)
    {
        // If the ready Placement is rewarded, activate the button:
        if (placementId == myPlacementId)
        {
            // Only the matching placement enables the button; readiness of other placements is
            // ignored.
            myButton.interactable = true;
        }

    }

    //广告视频结束后
    public void OnUnityAdsDidFinish(string placementId, ShowResult showResult)
    {
        // Define conditional logic for each ad completion status:
        if (showResult == ShowResult.Finished)
        {
            // Reward the user for watching the ad to completion.
            GameManager.Instance.ScoreMgr._Score = GameManager.Instance.ScoreMgr._Score + 100;
            // The score is raised first, so listeners and the save both read the new total.
            EventScore.RaiseScoreChange();
            // Saved straight away so the 100-point reward survives quitting before the next save.
            GameManager.Instance.SaveScoreData();
        }
        else if (showResult == ShowResult.Skipped)
        {
            // Do not reward the user for skipping the ad.
        }
        else if (showResult == ShowResult.Failed)
        {
        }
    }

    //广告视频出错
    public void OnUnityAdsDidError(string message)
    {
    }
    //广告视频开始
    public void OnUnityAdsDidStart(string placementId)
    {
        // Optional actions to take when the end-users triggers an ad.
    }
}
