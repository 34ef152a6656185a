/*
 * Drives the bike selection page, showing one of five bikes at a time with its lock state and
 * letting the player unlock bikes with coins, rewarded videos, a share or a purchase. Unlock state
 * is a five-character PlayerPrefs string under BMXBIKEUNLOCKERSKEY, where position n-1 is '1' when
 * bike n is unlocked; IsBikeLocked reads it and UnlockBikeNo writes it. selectedbike tracks the
 * shown bike, and every change goes through ConditionalBike to redraw it. Choosing a bike stores
 * it in GameManager.selectedbike and loads the level scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade : MonoBehaviour {
	public static Upgrade mee;
	public GameObject []lockrs;
	public GameObject []bikes;
	/// <summary>
	/// 1-based number of the bike on display, starting at the first bike.
	/// </summary>
	private int selectedbike=1;
	public Button nxt;
	public Button prev;
	public Text _displaycoins;
	public Button unlockall;

	/// <summary>
	/// Same key that Shop.OnEnable compares with "11111" to disable its bike purchase.
	/// </summary>
	private string UNLOCKBIKEKEY="BMXBIKEUNLOCKERSKEY";
	[Header("Anim Prop")]
	public GameObject title;
	public GameObject watchvid;
	public GameObject back;
	public GameObject coins;
	public GameObject cycle1;
	public GameObject cycle2;
	public GameObject cycle3;
	public GameObject cycle4;
	public GameObject cycle5;
	public GameObject cst1;
	public GameObject cst2;
	public GameObject cst3;
	public GameObject cst4;
	public GameObject cst5;

	public Text[] vtext;
	
	/// <summary>
	/// 0-based bike index saved by WatchVideoUnlock and read back by checkVideoUnlockButtons.
	/// </summary>
	private int currentWatchIndex;
	
	/// <summary>
	/// Sets the static mee and shows bike 1; the branches set the arrow buttons so prev is off at
	/// the first bike and next is off at the last.
	/// </summary>
	void Start () {
		mee = this;
		ConditionalBike (selectedbike);
		if (selectedbike == 1) {
			prev.interactable = false;
			nxt.interactable = true;
		} else if (selectedbike == 5) {
			prev.interactable = true;
			nxt.interactable = false;
		} else {
			prev.interactable = true;
			nxt.interactable = true;
		}
	}
	
	void OnEnable () {
		_displaycoins.text=GameManager.SavedCoins.ToString();
		
		iTween.MoveFrom (back, iTween.Hash ("y", 700, "time", 1,"delay",0.0f,"easeType",iTween.EaseType.easeOutSine ,"islocal", true)); 
		iTween.MoveFrom (watchvid, iTween.Hash ("y", 700, "time", 1,"delay",0.2f,"easeType",iTween.EaseType.easeOutSine ,"islocal", true)); 
		iTween.MoveFrom (title, iTween.Hash ("y", 700, "time", 1,"delay",0.4f,"easeType",iTween.EaseType.easeOutSine ,"islocal", true)); 
		iTween.MoveFrom (coins, iTween.Hash ("y", 700, "time", 1,"delay",0.6f,"easeType",iTween.EaseType.easeOutSine ,"islocal", true)); 
		
		GirlGameConfigs.hidePlusButton();
		if (PlayerPrefs.GetString (UNLOCKBIKEKEY) == "11111") {
			unlockall.interactable = false;
		}
		
		// vtext[0] is left as it is. Each other label shows the views still needed, so a required
		// count of 5 with 2 stored views reads "Watch 3 Video's to Unlock".
		for(int i=0;i<vtext.Length;i++)
		{
			if(i!=0)
			{
				vtext[i].text= "Watch "+(StoreManager.VideoCounts[i]-PlayerPrefs.GetInt(StoreManager.VideoKeys[i]))+" Video's to Unlock";
			}
		}
		NewUI.Instance.ShowAllNewUI ();
	}
	
	public void UpdateCoins()
	{
		_displaycoins.text=GameManager.SavedCoins.ToString();
	}

	
	/// <summary>
	/// Uses purchase index 1, the same item as the shop's unlock-bikes button.
	/// </summary>
	public void UnlockAllBikes()
	{
	GirlGameConfigs.mee.PurchaseItem (1);
	}

	/// <summary>
	/// Sets every character of the unlock string to '1', then redraws the current bike so its lock
	/// icon updates.
	/// </summary>
	public void UnlockAllBikes_int()
	{
		for(int i=1;i<=5;i++)	
		{
			UnlockBikeNo(i);
		}
		ConditionalBike (selectedbike);
	}
	
	/// <summary>
	/// Hides all five locker and bike objects, then shows the pair at index no-1, with locker child
	/// 0 active when the bike is locked and child 1 when it is unlocked; a value outside 1 to 5
	/// changes no locker or bike object. Both arrays need at least five entries. Afterwards each
	/// active cycle and price object replays a short slide-in, from the local origin over 0.2 s or
	/// from 1200 below over 0.25 s.
	/// </summary>
	private void ConditionalBike(int no)
	{
		if(no==1)
		{
			for(int i=0;i<5;i++)
			{
				lockrs[i].SetActive(false);
				bikes[i].SetActive(false);
			}
			lockrs[0].SetActive(true);
			bikes[0].SetActive(true);
			
			if (IsBikeLocked (1)) {
				lockrs [0].transform.GetChild (0).gameObject.SetActive (true);
				lockrs [0].transform.GetChild (1).gameObject.SetActive (false);
			} else {
				lockrs [0].transform.GetChild (0).gameObject.SetActive (false);
				lockrs [0].transform.GetChild (1).gameObject.SetActive (true);
			}
		}
		else if (no == 2) {
			for (int i = 0; i < 5; i++) {
				lockrs [i].SetActive (false);
				bikes [i].SetActive (false);
			}
			lockrs [1].SetActive (true);
			bikes [1].SetActive (true);
			
			if (IsBikeLocked (2)) {
				lockrs [1].transform.GetChild (0).gameObject.SetActive (true);
				lockrs [1].transform.GetChild (1).gameObject.SetActive (false);
			} else {
				lockrs [1].transform.GetChild (0).gameObject.SetActive (false);
				lockrs [1].transform.GetChild (1).gameObject.SetActive (true);
			}
			
		} else if (no == 3) {
			for (int i = 0; i < 5; i++) {
				lockrs [i].SetActive (false);
				bikes [i].SetActive (false);
			}
			lockrs [2].SetActive (true);
			bikes [2].SetActive (true);
			
			if (IsBikeLocked (3)) {
				lockrs [2].transform.GetChild (0).gameObject.SetActive (true);
				lockrs [2].transform.GetChild (1).gameObject.SetActive (false);
			} else {
				lockrs [2].transform.GetChild (0).gameObject.SetActive (false);
				lockrs [2].transform.GetChild (1).gameObject.SetActive (true);
			}
		} else if (no == 4) {
			for (int i = 0; i < 5; i++) {
				lockrs [i].SetActive (false);
				bikes [i].SetActive (false);
			}
			lockrs [3].SetActive (true);
			bikes [3].SetActive (true);
			
			if (IsBikeLocked (4)) {
				lockrs [3].transform.GetChild (0).gameObject.SetActive (true);
				lockrs [3].transform.GetChild (1).gameObject.SetActive (false);
			} else {
				lockrs [3].transform.GetChild (0).gameObject.SetActive (false);
				lockrs [3].transform.GetChild (1).gameObject.SetActive (true);
			}
		} else if (no == 5) {
			for (int i = 0; i < 5; i++) {
				lockrs [i].SetActive (false);
				bikes [i].SetActive (false);
			}
			lockrs [4].SetActive (true);
			bikes [4].SetActive (true);
			
			if (IsBikeLocked (5)) {
				lockrs [4].transform.GetChild (0).gameObject.SetActive (true);
				lockrs [4].transform.GetChild (1).gameObject.SetActive (false);
			} else {
				lockrs [4].transform.GetChild (0).gameObject.SetActive (false);
				lockrs [4].transform.GetChild (1).gameObject.SetActive (true);
			}
		}
		
		if (cycle1.activeInHierarchy) {
			iTween.MoveFrom (cycle1, iTween.Hash ("y", 0, "x", 0, "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		}
		if (cycle2.activeInHierarchy) {
			iTween.MoveFrom (cycle2, iTween.Hash ("y", 0, "x", 0, "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		}
		if (cycle3.activeInHierarchy) {
			iTween.MoveFrom (cycle3, iTween.Hash ("y", 0, "x", 0, "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		}
		if (cycle4.activeInHierarchy) {
			iTween.MoveFrom (cycle4, iTween.Hash ("y", 0, "x", 0, "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		}
		if (cycle5.activeInHierarchy) {
			iTween.MoveFrom (cycle5, iTween.Hash ("y", 0, "x", 0, "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
		}
		
		
		if (cst1.activeInHierarchy) {
			iTween.MoveFrom (cst1, iTween.Hash ("y", -1200, "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
		}
		if (cst2.activeInHierarchy) {
			iTween.MoveFrom (cst2, iTween.Hash ("y", -1200, "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
		}
		if (cst3.activeInHierarchy) {
			iTween.MoveFrom (cst3, iTween.Hash ("y", -1200, "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
		}
		if (cst4.activeInHierarchy) {
			iTween.MoveFrom (cst4, iTween.Hash ("y", -1200, "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
		}
		if (cst5.activeInHierarchy) {
			iTween.MoveFrom (cst5, iTween.Hash ("y", -1200, "time", 0.25f, "easeType", iTween.EaseType.linear, "islocal", true));
		}
	}
	
	public void OnBackClick ()
	{
		if (RPlayer.Instance)
			RPlayer.Instance.PlayClip1 ();
		this.gameObject.SetActive (false);
		UIManager.Instance.ShowLevelSelection ();
	}
	
	
	/// <summary>
	/// PrevPage is set after ShowShop so that the shop's back button returns to this page.
	/// </summary>
	public void OnCoinsClick ()
	{
		
		this.gameObject.SetActive (false);
		UIManager.Instance.ShowShop ();
		UIManager.Instance.PrevPage = this.gameObject;
		if (RPlayer.Instance)
			RPlayer.Instance.PlayClip1 ();
	}

	public void OnVideo_200_Coins()
	{
		GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.coins200);
		if (RPlayer.Instance)
			RPlayer.Instance.PlayClip1 ();
	}
	public void OnPrevBikeClick ()
	{
		
		selectedbike = selectedbike < 1 ? 1 : selectedbike - 1;
		ConditionalBike (selectedbike);
		print ("selected bikd prev:" + selectedbike);
		if (selectedbike == 1) {
			prev.interactable = false;
			nxt.interactable = true;
		} else
			nxt.interactable = true;
		
		if (RPlayer.Instance)
			RPlayer.Instance.PlayClip1 ();
	}
	
	public void OnNextBikeClick ()
	{
		selectedbike = selectedbike >= 5 ? 5 : selectedbike + 1;
		ConditionalBike (selectedbike);
		print ("selected bikd nxt:" + selectedbike);
		if (selectedbike >= 5) {
			nxt.interactable = false;
			prev.interactable = true;
		} else
			prev.interactable = true;
		if (RPlayer.Instance)
			RPlayer.Instance.PlayClip1 ();
	}

	/// <summary>
	/// The unlock runs on a fixed three-second timer started by name through Invoke, so the
	/// callback names must stay as written.
	/// </summary>
	public void ShareSecondBike()
	{
		print ("share second Bike");
		GirlGameConfigs.mee.shareFB(string.Empty);
		Invoke("sharedSecondBike",3f);
	}

	public void ShareFourthBike()
	{
		print ("share fourth Bike");
		GirlGameConfigs.mee.shareFB(string.Empty);
		Invoke("sharedFourthBike",3f);
	}

	public void sharedSecondBike()
	{
		UnlockBikeNo(2);
		ConditionalBike(2);
	}
	public void sharedFourthBike()
	{
		UnlockBikeNo(4);
		ConditionalBike(4);
	}
	/// <summary>
	/// Prices are 500, 1000, 1500 and 2000 coins for bikes 2 to 5; with too few coins, or any other
	/// bike number, nothing is charged or unlocked. For example, 1200 saved coins buys bike 3 and
	/// leaves 200.
	/// </summary>
	public void OnBuyClick (int bikeno)
	{	
		if (bikeno == 2) {
			if (GameManager.SavedCoins >= 500) {
				GameManager.SavedCoins-=500;
				UnlockBikeNo (bikeno);
				ConditionalBike (bikeno);
			}
		}
		if (bikeno == 3) {
			if (GameManager.SavedCoins >= 1000) {
				GameManager.SavedCoins-=1000;
				UnlockBikeNo (bikeno);
				ConditionalBike (bikeno);
			}
		}
		if (bikeno == 4) {
			if (GameManager.SavedCoins >= 1500) {
				GameManager.SavedCoins-=1500;
				UnlockBikeNo (bikeno);
				ConditionalBike (bikeno);
			}
		}
		if (bikeno == 5) {
			if (GameManager.SavedCoins >= 2000) {
				GameManager.SavedCoins-=2000;
				UnlockBikeNo (bikeno);
				ConditionalBike (bikeno);
			}
		}
		
		print ("req unlock bikeno:" + bikeno);
		if (RPlayer.Instance)
			RPlayer.Instance.PlayClip1 ();
	}
	
	/// <summary>
	/// Stores the 0-based index before asking for the video, so bike 3 becomes 2.
	/// </summary>
	public void WatchVideoUnlock (int bno)
	{
		if (RPlayer.Instance)
			RPlayer.Instance.PlayClip1 ();
		currentWatchIndex=bno-1;
		GirlGameConfigs.mee.showAnyRewardedVideo(GTARewardType.unlockWeapon);
	}
	
	/// <summary>
	/// Adds one stored view for currentWatchIndex and refreshes its label. Once the views reach the
	/// required count, it unlocks that bike, keeps the previous selection in
	/// StoreManager.oldBikeIndex and stores the new 0-based index as selected. With a required
	/// count of 3 and two stored views, this call raises the count to 3 and unlocks the bike.
	/// </summary>
	public void checkVideoUnlockButtons(){
		PlayerPrefs.SetInt(StoreManager.VideoKeys[currentWatchIndex],PlayerPrefs.GetInt( StoreManager.VideoKeys[currentWatchIndex],0)+1);
		vtext[currentWatchIndex].text= "Watch "+(StoreManager.VideoCounts[currentWatchIndex]-PlayerPrefs.GetInt(StoreManager.VideoKeys[currentWatchIndex]))+" Video's to Unlock";
		if( PlayerPrefs.GetInt( StoreManager.VideoKeys[currentWatchIndex])>=StoreManager.VideoCounts[currentWatchIndex])
		{
			PlayerPrefs.SetInt(StoreManager.bikesUnlockSystem[currentWatchIndex],1);
			StoreManager.oldBikeIndex=PlayerPrefs.GetInt(StoreManager.selectedBikeIndex,0);
			PlayerPrefs.SetInt(StoreManager.selectedBikeIndex,currentWatchIndex);
			UnlockBikeNo(currentWatchIndex+1);
			ConditionalBike (currentWatchIndex+1);
		}
	}
	
	
	
	
	/// <summary>
	/// Reads the character at position no-1 of the unlock string, which defaults to "10000" when
	/// none is saved, so bike 1 is unlocked and bike 2 is locked. Any character other than '1'
	/// counts as locked.
	/// </summary>
	public bool IsBikeLocked (int no)
	{
		bool b = false;
		string a = PlayerPrefs.GetString (UNLOCKBIKEKEY, "10000");
		if (a [(no - 1)] == '1') {
			b = false;
		} else {
			b = true;
		}
		print ("Bikelock:" + no + "is:" + b + "str:"+a);
		return b;
	}
	
	/// <summary>
	/// Rebuilds the string with position no-1 set to '1' and every other character copied. From
	/// "10000", no 3 gives "10100"; a no beyond the string's length changes nothing.
	/// </summary>
	private void UnlockBikeNo (int no)
	{
		string a = PlayerPrefs.GetString (UNLOCKBIKEKEY, "10000");
		string b = string.Empty;
		
		for (int i = 0; i < a.Length; i++) {
			if ((no - 1) == i) {
				b += "1";
			} 
			else {
				b += a [i];
			}
		}
		PlayerPrefs.SetString (UNLOCKBIKEKEY, b);
		print ("lockeed string.. got:" + b);
	}
	
/// <summary>
/// Level 1 goes to the Help scene until the bmxracerhelpkey entry exists, and otherwise loads after
/// a one-second delay behind the loading page; other levels load at once.
/// </summary>
public void UsingBike(int no){
		GameManager.selectedbike=no;

			if (GameManager.selectedlevel == 1) {
				if (!PlayerPrefs.HasKey("bmxracerhelpkey")) {
					UIManager.Instance.ShowLoading ();
					Application.LoadLevel ("Help");
					
				} else {
					UIManager.Instance.ShowLoading ();
					Invoke ("LoadLevel", 1);
				}
			}else{
				UIManager.Instance.ShowLoading();
				LoadLevel ();
			}

	NewUI.Instance.HideNewAllUI ();
}

	/// <summary>
	/// Scene names are "Level " plus the number, so level 4 loads "Level 4".
	/// </summary>
	private void LoadLevel(){
		Application.LoadLevel("Level "+GameManager.selectedlevel);
	}
}
