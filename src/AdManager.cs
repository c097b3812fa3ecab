/*
 * Shows Unity Ads interstitials and rewarded videos, and hides the remove-ads button when the
 * saved player data has noAds set. Awake initializes the ads service and keeps one persistent
 * instance. Start then reads PlayerDataManager, which must already be in the scene.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{
    public int adCounter;
    PlayerDataManager playerData;

    public GameObject adButton;
    public GameObject emptyText;

    // Start is called before the first frame update
    void Start()
    {
        playerData = FindObjectOfType<PlayerDataManager>();
        if (playerData.noAds)
        {
            HideNoAdsButton();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void HideNoAdsButton()
    {
        adButton.SetActive(false);
        emptyText.SetActive(true);
    }

    void Awake()
    {
        DontDestroyOnLoad(this);

        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }

        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
    }

    /// <summary>
    /// While ads are enabled, counts calls and plays an ad on every third one, then resets: calls
    /// one and two raise adCounter to 1 and 2, and call three reaches 3, plays the ad and sets it
    /// back to 0.
    /// </summary>
    public void IncreaseCounter()
    {
        if (!playerData.noAds)
        {
            adCounter++;
            if (adCounter >= 3)
            {
                PlayAd();
                adCounter = 0;
            }
        }
    }

    public void PlayAd()
    {
        Advertisement.Show();
        Debug.Log("Regular Ad Played");
    }

    public void RewardAd()
    {
        ShowRewardedVideo();
    }

    void ShowRewardedVideo()
    {
        var options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show("rewardedVideo", options);
    }

    /// <summary>
    /// Only logs the outcome; this method grants no reward.
    /// </summary>
    void HandleShowResult (ShowResult result)
    {
        if (result == ShowResult.Finished) {
            Debug.Log("Video completed - Offer a reward to the player");

        } else if (result == ShowResult.Skipped) {
            Debug.LogWarning("Video was skipped - Do NOT reward the player");

        } else if (result == ShowResult.Failed) {
            Debug.LogError("Video failed to show");
        }
    }
}
