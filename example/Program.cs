// Plays Unity's part and the game's: the scene's AdManager, the same scene loaded again, then frames.
using UnityEngine;

new GameObject().AddComponent<AdManager>();
new GameObject().AddComponent<AdManager>(); // the scene loaded again: this copy destroys its own object
var ads = AdManager._instance;
var videoId = ads.rewardVideoAdID;
ads.rewardVideoAdID = ""; // no fill at first: the video fails and is requested again
MonoBehaviour.PlayFrame(); // Start: the ads are requested
ads.showInstertitial(); // nothing has loaded: both only request again
ads.showRewardVideoAds();
ads.rewardVideoAdID = videoId;
MonoBehaviour.PlayFrame(); // the banner loads and shows; the video fails
MonoBehaviour.PlayFrame(); // the video loads
ads.showInstertitial();
ads.showRewardVideoAds();
MonoBehaviour.PlayFrame(); // the video that its close requested loads
