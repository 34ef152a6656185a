/*
 * Main menu page. Start pads older 20-entry save strings to 25 levels and seeds the free-resume
 * flag; OnEnable matches the sound buttons to AudioListener.volume, slides and scales the page
 * elements in, and schedules ShowGplus. The play, video and more-games buttons punch-scale and
 * then run their action 0.5 s later through Invoke, so the punch plays first.
 */
using UnityEngine;
using Prime31;

public class Menu : MonoBehaviour {

	public GameObject OnBtn,OffBtn;
	public GameObject title;
	public GameObject mg,playbtn;
	public GameObject rateit,aud,vid;
	
	void Start () {
		string key = "BMXRACERLEVELLOCKS";
		// The marker key is written only when the lock string was padded, so while the lock string
		// is longer than 20 this block keeps running on each start but changes nothing.
		if(!PlayerPrefs.HasKey("bmxracerbikelevel__25")){
			string vals = PlayerPrefs.GetString (key, "1000000000000000000000000");
			// Example: a saved 20-char lock string gets "00000" appended, giving 25 entries with
			// the five new levels locked.
			if (vals.Length <= 20) {
				string newvals = string.Empty;
				for (int j = 0; j < vals.Length; j++) {
					newvals += vals [j];
				}
				newvals = newvals + "00000";
				PlayerPrefs.SetString (key, newvals);
				PlayerPrefs.SetString ("bmxracerbikelevel__25","IncSuc");
			}

			string vidunlocks = PlayerPrefs.GetString ("VideosUnlocks","bcdefghijklmnopqrstuvvvvv");
			// Padded separately from the lock string; 'v' is the per-level video count character
			// SelectLevel uses for the new levels.
			if (vidunlocks.Length <= 20) {
				vidunlocks = vidunlocks + "vvvvv";
				PlayerPrefs.SetString ("VideosUnlocks",vidunlocks);
			}
		}

		if (!PlayerPrefs.HasKey (StoreManager.freeResumesPurchased)) {
			// Seeded so Fail always finds a defined string to compare with "true".
			PlayerPrefs.SetString (StoreManager.freeResumesPurchased, "false");
		}
	}

	void OnEnable(){
		print ("reached");
		GirlGameConfigs.mee.HideMoreGamesPopup ();
		GirlGameConfigs.mee.loadAdmobForMenu ();
		// AudioListener.volume is global, so the Setting page reads the same value; it is not
		// saved to PlayerPrefs here.
		if (AudioListener.volume == 0) {
			OffBtn.SetActive (true);
			OnBtn.SetActive (false);
		} else {
			OffBtn.SetActive (false);
			OnBtn.SetActive(true);
		}
		iTween.MoveFrom(title,iTween.Hash("y",1200,"x",0,"time",0.75f,"easeType",iTween.EaseType.easeOutSine,"islocal",true));
		iTween.MoveFrom(playbtn,iTween.Hash("y",-900,"x",0,"time",0.5f,"delay",0.4f,"easeType",iTween.EaseType.easeOutSine,"islocal",true));
		iTween.MoveFrom(mg,iTween.Hash("x",1300,"time",0.5f,"delay",0.5f,"easeType",iTween.EaseType.easeOutSine,"islocal",true));
		iTween.ScaleFrom(rateit,iTween.Hash("x",0,"y",0,"time",1,"delay",1f,"easeType",iTween.EaseType.easeOutBack,"islocal",true));
		iTween.ScaleFrom(aud,iTween.Hash("x",0,"y",0,"time",1,"delay",1.2f,"easeType",iTween.EaseType.easeOutBack,"islocal",true));
		Invoke ("ShowGplus", 1.5f);
		NewUI.Instance.ShowAllNewUI();
	}

	void ShowGplus(){
		GirlGameConfigs.mee.ShowGPlus ();
	}

	public void OnPlayVid(){
		iTween.PunchScale (vid,iTween.Hash("x",0.2f,"y",0.2f));
		Invoke ("playclickanim", 0.5f);
	} 
	void playclickanim(){
		GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.coins200);
	}

	public void OnPlayClick(){
		iTween.PunchScale (playbtn,iTween.Hash("x",0.5f,"y",0.5f));
		Invoke ("playclick",0.5f);
	}
	void playclick(){
		// Asks UIManager for the level page, then hides this page.
		UIManager.Instance.ShowLevelSelection ();
		this.gameObject.SetActive (false);
		RPlayer.Instance.PlayClip1 ();
	}

	public void OnSettingClick(){
		UIManager.Instance.ShowSettings ();
		this.gameObject.SetActive (false);
	}
	public void OnShopClick(){
		UIManager.Instance.ShowShop ();
		this.gameObject.SetActive (false);
		// Records this page in UIManager.PrevPage after opening the shop.
		UIManager.Instance.PrevPage = this.gameObject;
		RPlayer.Instance.PlayClip1 ();
	}

	/// <summary>
	/// The shown On button mutes: pressing it swaps to the Off button and sets volume to 0.
	/// </summary>
	public void On_Click(){
		OffBtn.SetActive (true);
		OnBtn.SetActive (false);
		AudioListener.volume = 0;
	}
	
	public void Off_Click(){
		OffBtn.SetActive (false);
		OnBtn.SetActive (true);
		AudioListener.volume = 1;
	}
	public void MoreGTAGames()
	{
		iTween.PunchScale (mg,iTween.Hash("x",0.5f,"y",0.5f));
		Invoke ("moreclick",0.5f);
	}
	void moreclick(){
		RPlayer.Instance.PlayClip1 ();
		BribeviaMoreGames.mee.ShowMoreGames ();
	}
	public void RateUsClick()
	{
		RPlayer.Instance.PlayClip1 ();
		GirlGameConfigs.mee.rateNow ();
	}
}
