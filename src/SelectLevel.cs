/*
 * Level selection page backed by two PlayerPrefs strings with one character per level: LOCKKEY
 * holds '1' for unlocked and '0' for locked, and "VideosUnlocks" holds a letter whose position in
 * vidnos is the number of rewarded videos still needed. Start collects the icons from LRoot's
 * children, then InitLocks paints them from the lock string and InitVids shows the video counts,
 * unlocking any level whose count is zero. A video unlock goes OnVidClick, then
 * WatchUnlockVidSuccess, then DecVidIndx, which writes the lower count and repaints.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLevel : MonoBehaviour {

	public GameObject LRoot;
	/// <summary>
	/// Replaced in Start by an array sized to LRoot's child count, so any inspector value is
	/// discarded.
	/// </summary>
	public GameObject[] LIcon;
	public GameObject[] vids;
    private int totallevels;

    private string LOCKKEY = "BMXRACERLEVELLOCKS";
    /// <summary>
    /// A letter's index is its count: 'a' is 0, 'c' is 2, 'y' is 24.
    /// </summary>
    private char[] vidnos = {'a','b','c','d','e','f','g','h','i','j','k','l','m','n','o','p','q','r','s','t','u','v','w','x','y'};
    /// <summary>
    /// 1-based level waiting for a video reward; -1 means none is pending.
    /// </summary>
    private int vidclicklevel = -1;

	public Text _displaycoins;
    public static SelectLevel obj = null;
	[Header("Anim Props")]
	public GameObject title,backbtn,coins,watchvid;
	public GameObject icns;

	public Sprite nimg,limg;
    public Button unlockbtn;

	void Start () {
		// InitLevels must fill LIcon before InitLocks reads it, so this order matters.
		totallevels = LRoot.transform.childCount;
		LIcon = new GameObject[totallevels];
		InitLevels ();
		InitLocks ();
        obj = this;
		InitVids ();
	}

	public void UnlockAllLevels(){
		// Fixed at 25 levels, matching the length of the default lock string.
		for (int i = 1; i <= 25; i++) {
			SetUnlockLevel (i);
		}
		InitLocks ();
	}

	void InitVids(){
		string strval = PlayerPrefs.GetString ("VideosUnlocks","bcdefghijklmnopqrstuvvvvv");
		for (int i = 0; i < vids.Length; i++) {
			// Level 1 has no video entry and is skipped. With the default string, index 1 is 'c',
			// so level 2 shows 2.
			if(i>0){
				int indx = getindxonchar(strval[i]);
				vids[i].transform.GetChild(0).GetChild(0).GetComponent<Text>().text = indx.ToString();
				// A character outside vidnos gives -1, which is treated here the same as a count
				// of zero and unlocks the level.
				if(indx<=0){
					SetUnlockLevel (i+1);
				}
			}
		}
	}

	public void DecVidIndx(int lno){
		string strval = PlayerPrefs.GetString ("VideosUnlocks","bcdefghijklmnopqrstuvvvvv");
		// lno is 1-based. Example: level 2 holding 'c' (2) is rewritten as 'b' (1); a count of 0
		// stays at 0.
		char val = strval[lno-1];
		int indx = getindxonchar(val);
		if(indx>0){
			indx--;
		}
		string outval = string.Empty;
		print ("Getting Saved string:"+strval);
		for (int i = 0; i < strval.Length; i++) {
			if(i == (lno-1)){
				outval = outval+vidnos[indx];
			}else{
				outval = outval + strval[i];
			}
		}

		PlayerPrefs.SetString("VideosUnlocks",outval);
		// InitVids unlocks the level if its count reached zero, then InitLocks repaints the icons
		// from the updated lock string.
		InitVids ();
		InitLocks ();
	}
	int getindxonchar(char st){
		// Returns -1 when the character is not in vidnos.
		int outval = -1;
		for (int i = 0; i < vidnos.Length; i++) {
			if(st==vidnos[i]){
				outval = i;
				break;
			}
		}
		return outval;
	}

	public void UpdateCoins(){
		_displaycoins.text = GameManager.SavedCoins.ToString ();
	}

	void OnEnable(){
		print ("levelssssssssssssssssssssssssss");
		NewUI.Instance.HideNewAllUI ();
		GirlGameConfigs.hidePlusButton ();
		_displaycoins.text = GameManager.SavedCoins.ToString ();
		iTween.MoveFrom (icns,iTween.Hash("x",2000,"time",1,"delay",0.7f,"easeType",iTween.EaseType.easeOutSine,"islocal",true));
		iTween.MoveFrom (title,iTween.Hash("y",500,"time",1,"delay",0f,"easeType",iTween.EaseType.easeOutSine,"islocal",true));
		iTween.MoveFrom (backbtn,iTween.Hash("x",-700,"time",1,"delay",0.3f,"easeType",iTween.EaseType.easeOutSine,"islocal",true));
		iTween.MoveFrom (coins,iTween.Hash("x",1500,"time",1,"delay",0.3f,"easeType",iTween.EaseType.easeOutSine,"islocal",true));

		// Compares the whole string, so the unlock button turns off only when all 25 levels are
		// '1'.
		if (PlayerPrefs.GetString (LOCKKEY) == "1111111111111111111111111") {
			unlockbtn.interactable = false;
		}
	}
	public void OnIconClick(int levelno){
		// Resets checkpoints and stores the level number, which Help, Pause and Fail later use to
		// load the "Level N" scene.
		CheckPointController.Reset ();
		GameManager.selectedlevel = levelno;
		UIManager.Instance.ShowUpgrade ();
		if (RPlayer.Instance) {
			RPlayer.Instance.PlayClip1 ();
		}
	}

	public void OnVidClick(int no){
		vidclicklevel = no;
		GirlGameConfigs.mee.showAnyRewardedVideo (GTARewardType.unlockmissions);
	}
	public void WatchUnlockVidSuccess(){
		// Does nothing unless OnVidClick set a level, and clears it afterwards so one reward
		// lowers one count once.
		if (vidclicklevel == -1) {
			return;
		}
		DecVidIndx (vidclicklevel);
		vidclicklevel = -1;
	}


	void InitLevels(){
		for (int i = 0; i < LRoot.transform.childCount; i++) {
			LIcon[i] = LRoot.transform.GetChild (i).gameObject;
		}
	}

	void InitLocks(){
		NewUI.Instance.HideNewAllUI ();
		string ovals = PlayerPrefs.GetString (LOCKKEY,"1000000000000000000000000");
		print ("locks.len.."+LIcon.Length+" string len: "+ovals.Length);
		for (int i = 0; i < LIcon.Length; i++) {
			// Reads one character per icon, so the lock string must be at least as long as LIcon,
			// and vids must have an entry for every index above 0.
			if (ovals [i] == '1') {
				LIcon [i].GetComponent<Image> ().sprite = nimg;
                LIcon[i].GetComponent<RectTransform>().sizeDelta = new Vector2(nimg.rect.width, nimg.rect.height);
				LIcon [i].transform.GetChild (0).gameObject.SetActive (false);
				LIcon [i].GetComponent<Button> ().interactable = true;
				if(i>0)
				vids [i].SetActive (false);
			} else {
				LIcon [i].GetComponent<Image> ().sprite = limg;
				LIcon [i].transform.GetChild (0).gameObject.SetActive (false);
				LIcon [i].GetComponent<Button> ().interactable = false;
				if(i>0){
					vids[i].SetActive(true);
					// Locked levels above 1 show their video badge at this fixed local position on
					// the icon.
					vids[i].transform.localPosition = new Vector3(4,-93,0);
				}
			}
		}
	}
	/// <summary>
	/// Enables the first 25 icon buttons without touching the saved lock string.
	/// </summary>
	void UnlockAll(){
		for (int i = 0; i < 25; i++) {
			LIcon [i].transform.GetChild (0).gameObject.SetActive (false);
			LIcon [i].GetComponent<Button> ().interactable = true;
		}
	}
	
	public void SetLevelLock(int lno){
		string ovals = PlayerPrefs.GetString (LOCKKEY,"1000000000000000000000000");
		string newvals = string.Empty;
		for (int i = 0; i < ovals.Length; i++) {
			// Rebuilds the string with position lno-1 set to '0'; an lno outside 1..length leaves
			// it unchanged.
			if (lno == (i + 1)) {
				newvals += "0";
			} else {
				newvals += ovals [i];
			}
		}
		PlayerPrefs.SetString (LOCKKEY, newvals);
	}
	public void SetUnlockLevel(int lno){
		string ovals = PlayerPrefs.GetString (LOCKKEY,"1000000000000000000000000");
		string newvals = string.Empty;
		for (int i = 0; i < ovals.Length; i++) {
			// Example: lno 3 on the default "1000…" gives "1010…" with the length unchanged.
			if (lno == (i + 1)) {
				newvals += "1";
			} else {
				newvals += ovals [i];
			}
		}
		PlayerPrefs.SetString (LOCKKEY, newvals);
	}
	public void OnBackClick(){
		this.gameObject.SetActive (false);
		UIManager.Instance.ShowMenu ();
		if (RPlayer.Instance) {
			RPlayer.Instance.PlayClip1 ();
		}
	}
	public void OnVideo_200_Coins(){
		GirlGameConfigs.mee.showAnyRewardedVideo (GTARewardType.coins200);
		if (RPlayer.Instance) {
			RPlayer.Instance.PlayClip1 ();
		}
	}
	public void UnlockALlLevels(){
		// Only calls PurchaseItem(2); the saved lock string is written by UnlockAllLevels.
		GirlGameConfigs.mee.PurchaseItem (2);
	}
	public void OnCoinsClick(){
		this.gameObject.SetActive (false);
		UIManager.Instance.ShowShop ();
		// Records this page in UIManager.PrevPage after opening the shop.
		UIManager.Instance.PrevPage = this.gameObject;
		if (RPlayer.Instance) {
			RPlayer.Instance.PlayClip1 ();
		}
	}
}
