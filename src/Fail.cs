/*
 * Runs the failure screen for a level. When enabled it either goes straight to the final fail page
 * (when CheckPointController.obj.TriggeredIndex() is negative), or first shows the instant page
 * with a 20-second countdown and resume buttons, falling back to the fail page when the countdown
 * ends or OnCloseIns is called. The static failplayonce flag stops the sequence from replaying on
 * a later enable, and every handler that leaves the screen or requests a resume clears it first.
 * Coin text is read from GameManager.SavedCoins.
 */
using UnityEngine;
using Prime31;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class Fail : MonoBehaviour {
	public GameObject instantpage;
	public GameObject failpage;
	public Text _displaycoins;
	public Text _closetimer;
	/// <summary>
	/// Seconds left on the instant page countdown; OnEnable sets it to 20, or to 0 when the
	/// countdown is skipped.
	/// </summary>
	int closetime = 5;
    /// <summary>
    /// Assigned in Start, so it stays null until this component has started.
    /// </summary>
    public static Fail obj = null;

	[Header ("Anim Props")]
	public GameObject crashtxt;
	public GameObject crashvid;
	public GameObject fail;
	public GameObject betterluck;
	public GameObject watchvid;
	public GameObject coins;
	public GameObject vid2;
	public GameObject homebtn;
	public GameObject replaybtn;

    public GameObject watchVideoBtn, FreeResumesBtn, ResumeNow;

    /// <summary>
    /// Static, so it keeps its value when a new scene loads; it must be reset to false before
    /// leaving, or the next failure shows nothing.
    /// </summary>
    public static bool failplayonce;
    
    void Start()
    {
        obj = this;
    }
	void OnEnable(){
		if (failplayonce == true){
			return;
		}
		// A negative index skips the instant page and its countdown entirely.
		if(CheckPointController.obj.TriggeredIndex() < 0){
			failplayonce = true;
			closetime=0;
			ShowFail();
			return;
		}
		instantpage.SetActive (true);
		failpage.SetActive (false);
		// MoveFrom starts each element offset by 1000 local units and slides it back to its placed
		// position in 0.2 s.
		iTween.MoveFrom(crashtxt, iTween.Hash("x",1000,"time",0.2f,"islocal",true,"easeType",iTween.EaseType.easeOutSine)); 
		iTween.MoveFrom(crashvid, iTween.Hash("x",-1000,"time",0.2f,"islocal",true,"easeType",iTween.EaseType.easeOutSine)); 
		failplayonce = true;
		if (RPlayer.Instance) {
			RPlayer.Instance.PlayClip2 ();
		}
		closetime = 20;
		// The first tick comes one second later and drops 20 to 19, so the label reads 19, 18 … 00
		// and ShowFail runs on the twentieth tick.
		Invoke ("RunTimer", 1f);

        // The stored value is a string compared with "true"; Menu.Start seeds it as "false", so
        // any other value offers the purchase and video buttons instead of ResumeNow.
        if (PlayerPrefs.GetString(StoreManager.freeResumesPurchased) == "true")
        {
            FreeResumesBtn.SetActive(false);
            watchVideoBtn.SetActive(false);
            ResumeNow.SetActive(true);
        }
        else
        {
            FreeResumesBtn.SetActive(true);
            watchVideoBtn.SetActive(true);
            ResumeNow.SetActive(false);
        }
	}

	public void updateCoinsNew(){
		_displaycoins.text = GameManager.SavedCoins.ToString ();
	}

	/// <summary>
	/// Reschedules itself each second until closetime reaches 0; the "00" format pads single
	/// digits, e.g. 7 shows as "07".
	/// </summary>
	void RunTimer(){
		closetime--;
		_closetimer.text = closetime.ToString ("00");
		if(closetime >0){
			Invoke ("RunTimer", 1f);
		}else{
			ShowFail ();
		}
	}

	void ShowFail(){
		// The ad is delayed 0.65 s, longer than the longest page tween here (0.5 s).
		Invoke ("ShowAd", 0.65f);
		if(RPlayer.Instance){
			RPlayer.Instance.PlayClip4();
		}
		instantpage.SetActive (false);
		NewUI.Instance.ShowAllNewUI ();
		failpage.SetActive (true);
		iTween.MoveFrom(fail, iTween.Hash("x",1000,"time",0.2f,"islocal",true,"easeType",iTween.EaseType.easeOutSine)); 
		iTween.MoveFrom(betterluck, iTween.Hash("x",-1000,"time",0.2f,"islocal",true,"easeType",iTween.EaseType.easeOutSine)); 

		iTween.MoveFrom(watchvid, iTween.Hash("y",-1000,"time",0.2f,"islocal",true,"easeType",iTween.EaseType.easeOutSine)); 
		iTween.MoveFrom(coins, iTween.Hash("x",-1000,"time",0.2f,"islocal",true,"easeType",iTween.EaseType.easeOutSine)); 
		iTween.MoveFrom(vid2, iTween.Hash("x",1000,"time",0.2f,"islocal",true,"easeType",iTween.EaseType.easeOutSine)); 
		iTween.ScaleFrom(replaybtn, iTween.Hash("x",0,"y",0,"time",0.5f,"easeType",iTween.EaseType.easeInOutBack,"islocal",true)); 
		iTween.ScaleFrom(homebtn, iTween.Hash("x",0,"y",0,"time",0.25f,"easeType",iTween.EaseType.easeInOutBack,"islocal",true));
		_displaycoins.text = GameManager.SavedCoins.ToString ();
		if (GirlGameConfigs.mee) {
			GirlGameConfigs.mee.ShowGPlus ();
		}
	}

	public void OnCloseIns(){
		// Cancels the pending tick first so the countdown cannot call ShowFail a second time.
		CancelInvoke ("RunTimer");
		ShowFail ();
		GirlGameConfigs.mee.HideMoreGamesPopup ();
	}

	void ShowAd(){
		GirlGameConfigs.mee.showRotationAds (GameManager.selectedlevel, AdsPageType.lf, false);
	}

	public void ResumeOnVideoInsClick(){
		iTween.PunchScale (watchvid, iTween.Hash ("x",1.5f,"y",0.5f,"islocal",true,"time",1.5f));
		GirlGameConfigs.mee.showAnyRewardedVideo (GTARewardType.fullhealthresume);
		// Records which video button was used in UIManager's static clickvidbtn.
		UIManager.clickvidbtn = "Video_ResumeLevel";
	}

    public void FreeResumes()
    {
        Debug.Log("Free Resumes Btn");
        GoogleIAB.purchaseProduct(GirlGameConfigs.mee.skus[4]);
    }

	/// <summary>
	/// Reloads the scene of the current level by its "Level N" name, clearing the flag so a later
	/// failure shows again.
	/// </summary>
	public void resumeGameDone(){
		failplayonce = false;
		Application.LoadLevel ("Level "+GameManager.selectedlevel);
	}

	public void ResumeOnVidFailClick(){
		failplayonce=false;
		print ("Request for Resume..");
	}



	public void OnHomeClick(){
		failplayonce = false;
		Application.LoadLevel ("Menu");
	}

	public void OnReplayClick(){
		failplayonce = false;
		// Unlike OnHomeClick, stores showLevels in the static UIManager.Externalload before
		// loading Menu; being static, it survives the scene change.
		UIManager.Externalload = UIManager.DefaultPage.showLevels;
		Application.LoadLevel ("Menu");
	}

	public void WatchVideo_200coinsClick(){
		GirlGameConfigs.mee.showAnyRewardedVideo (GTARewardType.coins200);
	}

	public void OnCoinsShopClick(){
	}
}
