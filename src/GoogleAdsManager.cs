using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Persistent AdMob wrapper for the banner, interstitial, native express and rewarded video ads.
/// </summary>
public class GoogleAdsManager : MonoBehaviour {


    public string AndroidBannerID;
    public string AndroidInterstitialID;

    public AdPosition BannerPosition;
    [SerializeField] bool ShowBannerOnStart = false;



    public static GoogleAdsManager GoogleAdsManager_instance = null;
    private BannerView bannerView;
	private InterstitialAd interstitial;
	private NativeExpressAdView nativeExpressAdView;
	private RewardBasedVideoAd rewardBasedVideo;
	private float deltaTime;
    private static string outputMessage = string.Empty;

    public static GoogleAdsManager Instance
    {
        get
        {
            // The lazy lookup lets callers use Instance before this object's Awake runs; it throws
            // if no manager is in the scene.
            if (GoogleAdsManager_instance == null)
            {
                GoogleAdsManager_instance = GameObject.FindObjectOfType<GoogleAdsManager>();
                DontDestroyOnLoad(GoogleAdsManager_instance.gameObject);
            }
            return GoogleAdsManager_instance;
        }
    }

    public static string OutputMessage {
		set { outputMessage = value; }
	}

    /// <summary>
    /// The first instance survives scene loads and later copies are destroyed, so one manager owns
    /// the ads.
    /// </summary>
    private void Awake()
    {
        if (GoogleAdsManager_instance == null)
        {
            GoogleAdsManager_instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else if (this != GoogleAdsManager_instance)
        {
            GameObject.Destroy(this.gameObject);
            return;
        }
        RequestInterstitial();
        RequestBanner();
    }

   

    // Use this for initialization
    void Start()
	{
		// Rewarded video is a shared SDK singleton, so handlers are attached once here.
		this.rewardBasedVideo = RewardBasedVideoAd.Instance;

		this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
		this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
		this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
		this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
		this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
		this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
		this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;

        if (ShowBannerOnStart)
        {
            ShowBanner();
        }


	}
    
    // Update is called once per frame
    public void Update()
    {
        // Calculate simple moving average for time to render screen. 0.1 factor used as smoothing
        // value.
        this.deltaTime += (Time.deltaTime - this.deltaTime) * 0.1f;
    }

    

    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
        .Build();
    }

    public void RequestBanner()
    {
         this.bannerView = new BannerView(AndroidBannerID, AdSize.SmartBanner, BannerPosition);

        // Called when an ad request has successfully loaded.
        this.bannerView.OnAdLoaded += this.HandleAdLoaded;
        // Called when an ad request failed to load.
        this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        // HandleAdOpened is attached to OnAdLoaded, so it runs on load as well.
        this.bannerView.OnAdLoaded += this.HandleAdOpened;
        // Called when the user returned from the app after an ad click.
        this.bannerView.OnAdClosed += this.HandleAdClosed;
        // Called when the ad click caused the user to leave the application.
        this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;

        

        // Load a banner ad.
        this.bannerView.LoadAd(this.CreateAdRequest());

       
    }
   

    public void ShowBanner() {
        this.bannerView.Show();
    }
    public void HideBanner()
    {
        this.bannerView.Hide();
    }
    public void DestroyBanner()
    {
        this.bannerView.Destroy();
    }

    public void RequestInterstitial()
    {
        // Create an interstitial.
        this.interstitial = new InterstitialAd(AndroidInterstitialID);

        // Called when an ad request has successfully loaded.
        this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
        // Called when an ad request failed to load.
        this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
        // Called when an ad is shown.
        this.interstitial.OnAdOpening += this.HandleInterstitialOpened;
        // Called when the ad is closed.
        this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
        // Called when the ad click caused the user to leave the application.
        this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;



        // Load the interstitial with the request.
        this.interstitial.LoadAd(this.CreateAdRequest());
    }

    /// <summary>
    /// Shows the interstitial only when it has loaded, so callers can invoke it freely; when
    /// nothing is loaded the call does nothing.
    /// </summary>
    public void ShowInterstitial() {
        if (interstitial.IsLoaded())
        {

            interstitial.Show();
        }
    }

    private void RequestNativeExpressAdView()
    {
        string adUnitId = "ca-app-pub-3940256099942544/1072772517";

        this.nativeExpressAdView = new NativeExpressAdView(adUnitId,
                                                           new AdSize(320, 150),
                                                           AdPosition.Top);

        // Called when an ad request has successfully loaded.
        this.nativeExpressAdView.OnAdLoaded += this.HandleNativeExpressAdLoaded;
        // Called when an ad request failed to load.
        this.nativeExpressAdView.OnAdFailedToLoad += this.HandleNativeExpressAdFailedToLoad;
        // HandleNativeExpressAdOpened is attached to OnAdLoaded as well.
        this.nativeExpressAdView.OnAdLoaded += this.HandleNativeExpressAdOpened;
        // Called when the user returned from the app after an ad click.
        this.nativeExpressAdView.OnAdClosed += this.HandleNativeExpressAdClosed;
        // Called when the ad click caused the user to leave the application.
        this.nativeExpressAdView.OnAdLeavingApplication += this.HandleNativeExpressAdLeftApplication;

        // Load a native express ad view.
        this.nativeExpressAdView.LoadAd(this.CreateAdRequest());
    }

    /// <summary>
    /// Private and not called in this class; rewarded videos that grant cash or health come from
    /// UnityAdsManager.
    /// </summary>
    private void RequestRewardBasedVideo()
    {
        string adUnitId = "INSERT_AD_UNIT_HERE";

        // Load the rewarded video ad with the request.
        this.rewardBasedVideo.LoadAd(this.CreateAdRequest(), adUnitId);
    }

    private void ShowRewardBasedVideo()
    {
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
        else
        {
            MonoBehaviour.print("Reward based video ad is not ready yet");
        }
    }

    #region Banner callback handlers

    public void HandleAdLoaded(object sender, System.EventArgs args)
	{
	}

	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
	}
	public void HandleAdOpened(object sender, System.EventArgs args)
	{
	}

	public void HandleAdClosed(object sender, System.EventArgs args)
	{
	}

	public void HandleAdLeftApplication(object sender, System.EventArgs args)
	{
	}

    #endregion

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, System.EventArgs args)
	{
	}

	/// <summary>
	/// A failed load requests a new interstitial right away, so retries follow each failure with no
	/// delay.
	/// </summary>
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
        this.interstitial.Destroy();
        RequestInterstitial();
	}

	public void HandleInterstitialOpened(object sender, System.EventArgs args)
	{
	}

	/// <summary>
	/// An interstitial shows once, so it is destroyed and a fresh one is loaded when it closes.
	/// </summary>
	public void HandleInterstitialClosed(object sender, System.EventArgs args)
	{
		this.interstitial.Destroy();
		RequestInterstitial();
	}

	public void HandleInterstitialLeftApplication(object sender, System.EventArgs args)
	{
	}

    #endregion

    #region NativeExpress ad callback handlers

    public void HandleNativeExpressAdLoaded(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleNativeExpressAdAdLoaded event received");
	}

	public void HandleNativeExpressAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print(
			"HandleNativeExpressAdFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleNativeExpressAdOpened(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleNativeExpressAdAdOpened event received");
	}

	public void HandleNativeExpressAdClosed(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleNativeExpressAdAdClosed event received");
	}

	public void HandleNativeExpressAdLeftApplication(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleNativeExpressAdAdLeftApplication event received");
	}
#endregion

    #region RewardBasedVideo callback handlers

    public void HandleRewardBasedVideoLoaded(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleRewardBasedVideoLoaded event received");
	}

	public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		MonoBehaviour.print(
			"HandleRewardBasedVideoFailedToLoad event received with message: "
							 + args.Message);
	}

	public void HandleRewardBasedVideoOpened(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleRewardBasedVideoOpened event received");
	}

	public void HandleRewardBasedVideoStarted(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleRewardBasedVideoStarted event received");
	}

	public void HandleRewardBasedVideoClosed(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleRewardBasedVideoClosed event received");
	}

	/// <summary>
	/// Only logs the reward; the game grants no cash or health from this event.
	/// </summary>
	public void HandleRewardBasedVideoRewarded(object sender, Reward args)
	{
		MonoBehaviour.print(
			"HandleRewardBasedVideoRewarded event received for "
						 + args.Amount + " " + args.Type);
	}

	public void HandleRewardBasedVideoLeftApplication(object sender, System.EventArgs args)
	{
		MonoBehaviour.print("HandleRewardBasedVideoLeftApplication event received");
	}
#endregion

}
