using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Persistent Unity Ads wrapper for the rewarded video that pays free cash and health refills.
/// </summary>
public class UnityAdsManager : MonoBehaviour {

    public string gameId;
    public bool isVideoReady;
    // Set when a video is watched to the end; the scripts that pay for it clear it.
    public bool isVideoWatched;

    public static UnityAdsManager UnityAdsManager_instance = null;

    public static UnityAdsManager Instance
    {
        get
        {
            if (UnityAdsManager_instance == null)
            {
                UnityAdsManager_instance = GameObject.FindObjectOfType<UnityAdsManager>();
                DontDestroyOnLoad(UnityAdsManager_instance.gameObject);
            }
            return UnityAdsManager_instance;
        }
    }

    /// <summary>
    /// The first instance survives scene loads and later copies are destroyed, as with
    /// GoogleAdsManager.
    /// </summary>
    private void Awake()
    {
        if (UnityAdsManager_instance == null)
        {
            UnityAdsManager_instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else if (this != UnityAdsManager_instance)
        {
            GameObject.Destroy(this.gameObject);
        }
    }

    // Use this for initialization
    void Start()
    {
        Advertisement.Initialize(gameId);
    }

    // Update is called once per frame
    void Update()
    {
        isVideoReady = Advertisement.IsReady("rewardedVideo");
    }

    public void ShowUnityRewardedVideoAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            isVideoWatched = true;
        }
        else
        {
            Debug.Log("The rewarded video ended with " + result);
        }
    }
}
