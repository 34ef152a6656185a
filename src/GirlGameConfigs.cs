using UnityEngine;
using Prime31;
using UnityEngine.Advertisements;
using Facebook.Unity;

/// <summary>
/// The game's ads, billing and sharing glue. Made once before the first scene and kept across scene loads.
/// Once "noadsdata" is "true" no more ads are asked for.
/// </summary>
public class GirlGameConfigs : MonoBehaviour {
	public static GirlGameConfigs mee;
	/// <summary>
	/// Product ids in PurchaseItem's order: 0 no ads, 1 all bikes, 2 all levels, 3 bikes and levels, 4 free resumes.
	/// </summary>
	public string[] skus = {"bmxracer.noads", "bmxracer.allbikes", "bmxracer.alllevels", "bmxracer.bikesnlevels", "bmxracer.freeresumes"};
	public string storeurl = "market://details?id=com.bmxracer";
	/// <summary>
	/// UIManager clears it after its one in-game request; the menu sets it again.
	/// </summary>
	public static bool canrequestAdInIngameNow = true;

	void Awake () {
		mee = this;
		DontDestroyOnLoad (gameObject);
		GoogleIAB.purchaseSucceededEvent += purchaseSucceeded;
		GoogleIAB.purchaseFailedEvent += purchaseFailed;
	}

	bool NoAds(){
		return PlayerPrefs.GetString ("noadsdata") == "true";
	}

	public void PurchaseItem(int i){
		GoogleIAB.purchaseProduct (skus [i]);
	}

	/// <summary>
	/// Unlocks what the sku stands for, in the open garage or level picker where they are alive.
	/// </summary>
	void purchaseSucceeded(string sku){
		int i = System.Array.IndexOf (skus, sku);
		if (i == 0) {
			PlayerPrefs.SetString ("noadsdata", "true");
		}
		if (i == 1 || i == 3) {
			if (Upgrade.mee) {
				Upgrade.mee.UnlockAllBikes_int ();
			} else {
				PlayerPrefs.SetString ("BMXBIKEUNLOCKERSKEY", "11111");
			}
		}
		if (i == 2 || i == 3) {
			if (SelectLevel.obj) {
				SelectLevel.obj.UnlockAllLevels ();
			} else {
				PlayerPrefs.SetString ("BMXRACERLEVELLOCKS", "1111111111111111111111111");
			}
		}
		if (i == 4) {
			PlayerPrefs.SetString (StoreManager.freeResumesPurchased, "true");
		}
	}

	void purchaseFailed(string sku, string error){
		print ("Purchase failed: " + sku + " " + error);
	}

	public void showAnyRewardedVideo(GTARewardType type){
		Advertisement.Show ("rewarded video", result => {
			if (result == ShowResult.Finished) {
				Reward (type);
			}
		});
	}

	void Reward(GTARewardType type){
		switch (type) {
		case GTARewardType.coins200:
			GameManager.SavedCoins += 200;
			if (Upgrade.mee) {
				Upgrade.mee.UpdateCoins ();
			}
			if (SelectLevel.obj) {
				SelectLevel.obj.UpdateCoins ();
			}
			if (Fail.obj) {
				Fail.obj.updateCoinsNew ();
			}
			break;
		case GTARewardType.unlockWeapon:
			Upgrade.mee.checkVideoUnlockButtons ();
			break;
		case GTARewardType.unlockmissions:
			SelectLevel.obj.WatchUnlockVidSuccess ();
			break;
		case GTARewardType.fullhealthresume:
			Fail.obj.resumeGameDone ();
			break;
		}
	}

	public void showRotationAds(int level, AdsPageType page, bool force){
		if (!NoAds ()) {
			Advertisement.Show ("interstitial (" + page + ", level " + level + ")");
		}
	}

	public void loadAdmobForMenu(){
		canrequestAdInIngameNow = true;
		if (!NoAds ()) {
			Advertisement.SetShown ("menu banner", true);
		}
	}

	public void loadAdmobForIngame(){
		if (!NoAds ()) {
			Advertisement.SetShown ("in-game banner", true);
		}
	}

	public void nextRequest(){
		if (!NoAds ()) {
			Advertisement.Load ("next interstitial");
		}
	}

	public void ShowGPlus(){
		Advertisement.SetShown ("G+ button", true);
	}

	public static void hidePlusButton(){
		Advertisement.SetShown ("G+ button", false);
	}

	public void HideMoreGamesPopup(){
		BribeviaMoreGames.mee.HideMoreGames ();
	}

	public void shareFB(string text){
		FB.ShareLink (text);
	}

	public void rateNow(){
		Application.OpenURL (storeurl);
	}
}
