/// <summary>
/// Platform agent for the Supersonic ad service. It reports app lifecycle, age and gender, and
/// covers rewarded video, interstitials and offerwall, each with an init call taking an app key and
/// user id, a show call and an availability check.
/// </summary>
public interface SupersonicIAgent {
	void start();
	void reportAppStarted();
	void onResume();
	void onPause();
	void setAge(int age);
	void setGender(string gender);
	void initRewardedVideo(string appKey, string userId);
	void showRewardedVideo();
	bool isRewardedVideoAvailable();
	void showRewardedVideo(string placementName);
	SupersonicPlacement getPlacementInfo(string name);
	void initInterstitial(string appKey, string userId);
	void showInterstitial();
	bool isInterstitialAdAvailable();
	void initOfferwall(string appKey, string userId);
	void showOfferwall();
	bool isOfferwallAvailable();
	void getOfferwallCredits();
}
