/*
 * Keeps one AdMob controller alive across scene loads and loads banner, interstitial and rewarded
 * video ads at startup. Start initializes the SDK with appId before any request, then attaches the
 * rewarded-video events. The banner shows itself once it loads. Interstitial and rewarded ads wait
 * for showInstertitial or showRewardVideoAds. A rewarded video that fails to load or is closed
 * triggers a new request, so a fresh load starts without outside calls.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdManager : MonoBehaviour {

    public InterstitialAd interstitial;
    public BannerView bannerView;
    public string appId = "YOUR_ADMOB_APP_ID";
    public string bannerAdID = "YOUR_BANNER_AD_UNIT_ID";
    public string instertitialAdID = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    public string rewardVideoAdID = "YOUR_REWARDED_AD_UNIT_ID";
    public RewardBasedVideoAd rewardBasedVideo;

    /// <summary>
    /// Static handle that other scripts use to reach the surviving instance; the first AdManager to
    /// run Awake sets it.
    /// </summary>
    public static AdManager _instance;

    /// <summary>
    /// A later duplicate destroys its own object, so the first instance and its loaded ads stay in
    /// place.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
        else if (_instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
    }

    void Start ()
    {
        MobileAds.Initialize(appId);
        print("ADMOB BANNER REQUEST ARE MADE");
        Debug.LogError("MASLAADMOB BANNER REQUEST ARE MADE");
        RequestBanner();
        RequestInterstitial();
        // The SDK hands out one shared rewarded-video object, so its event handlers are attached
        // once here rather than on each request.
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        RequestRewardBasedVideoAds();
        rewardBasedVideo.OnAdClosed += HandleOnAdClosed;
        rewardBasedVideo.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        rewardBasedVideo.OnAdLeavingApplication += HandleOnAdLeavingApplication;
        rewardBasedVideo.OnAdLoaded += rHandleOnAdLoaded;
        rewardBasedVideo.OnAdOpening += HandleOnAdOpening;
        rewardBasedVideo.OnAdRewarded += HandleOnAdRewarded;
        rewardBasedVideo.OnAdStarted += HandleOnAdStarted;
    }
	
	void Update () {
		
	}

    public void RequestBanner()
    {
        // Anchors the ad at the bottom of the screen in the standard banner size.
        bannerView = new BannerView(bannerAdID, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
        bannerView.OnAdLoaded += HandleOnAdLoaded;

    }
    /// <summary>
    /// Shows the banner only after its content arrives.
    /// </summary>
    void HandleOnAdLoaded(object sender, System.EventArgs args)
    {
        print("ADMOB BANNER LOADED");
        bannerView.Show();
    }

    public void RequestInterstitial()
    {
        // Releases the previous native ad before the field is overwritten.
        if (interstitial != null) interstitial.Destroy();
        interstitial = new InterstitialAd(instertitialAdID);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);

    }

    public void RequestRewardBasedVideoAds()
    {
        Debug.LogError("MASLA Request Reward ad");
        AdRequest request = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(request, rewardVideoAdID);
    }

    /// <summary>
    /// Needs Start to have run so that interstitial exists. If no ad is ready, nothing is shown and
    /// a fresh load starts, so a later call can succeed.
    /// </summary>
    public void showInstertitial()
    {
        print("ADMOB INSTERTITIAL SHOW");
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            RequestInterstitial();
        }
    }

    /// <summary>
    /// Follows the same pattern as showInstertitial: a miss only starts a new load and shows
    /// nothing.
    /// </summary>
    public void showRewardVideoAds()
    {
        Debug.LogError("MASLA Show reward ad called");
        if (rewardBasedVideo.IsLoaded())
        {
            Debug.LogError("MASLA Show reward ad start");
            rewardBasedVideo.Show();
        }
        else
        {
            RequestRewardBasedVideoAds();
        }
    }

    public void rHandleOnAdLoaded(object sender, System.EventArgs args)
    {
        Debug.Log("The video ad successfuly loaded");
        Debug.LogError("MASLA The video ad successfuly loaded");
    }

    /// <summary>
    /// Retries straight away after a failed load.
    /// </summary>
    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("The video did'nt load, try again");
        Debug.LogError("MASLA The video did'nt load, try again");
        RequestRewardBasedVideoAds();
    }

    public void HandleOnAdOpening(object sender, System.EventArgs args)
    {
        Debug.Log("The video ad is about to be opened");
        Debug.LogError("MASLA The video ad is about to be opened");
    }

    public void HandleOnAdStarted(object sender, System.EventArgs args)
    {
        Debug.Log("Video ad started");
        Debug.LogError("MASLA Video ad started");
    }

    /// <summary>
    /// Loads the next video once this one closes, so it may be ready for the following show call.
    /// </summary>
    public void HandleOnAdClosed(object sender, System.EventArgs args)
    {
        Debug.Log("Video ad closed");
        Debug.LogError("MASLA Video ad closed");
        RequestRewardBasedVideoAds();
    }

    /// <summary>
    /// Only logs the reward amount and type; no game state changes here.
    /// </summary>
    public void HandleOnAdRewarded(object sender, Reward args)
    {
        Debug.LogError("MASLA User got " + args.Amount + " number of " + args.Type);
        Debug.Log("User got " + args.Amount + " number of " + args.Type);
    }

    public void HandleOnAdLeavingApplication(object sender, System.EventArgs args)
    {
        Debug.LogError("MASLA Application close during ad");
    }
}
