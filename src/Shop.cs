/*
 * Animates the shop page in each time it is enabled, disables the purchase buttons whose unlocks
 * are already recorded in PlayerPrefs, and fills each price label from PlayerPrefs keyed by the
 * matching SKU. The four click handlers play a click sound and pass item indices 0 to 3 to
 * GirlGameConfigs.mee.PurchaseItem. The back handler returns to whatever page UIManager.PrevPage
 * holds.
 */
using UnityEngine;
using P31.RestKit;
using UnityEngine.UI;
using Facebook.Unity;

public class Shop : MonoBehaviour {
	[Header("Anim Prop")]
	public GameObject title;
	public GameObject backbtn;
	public GameObject icn1;
	public GameObject icn2;
	public GameObject icn3;
	public GameObject icn4;
	public Text txt1;
	public Text txt2;
	public Text txt3;
	public Text txt4;
	private bool bothunlockd;
	
	void Start () {
	}
	
	void OnEnable () {
		// MoveFrom places each element at the given local offset and slides it back to its placed
		// position over one second, with the icons staggered by 0.2 seconds.
		iTween.MoveFrom (title, iTween.Hash ("y", 800, "time", 1, "delay", 0, "islocal", true));
		iTween.MoveFrom (backbtn, iTween.Hash ("x", -800, "time", 1, "delay", 0, "islocal", true)); 
		iTween.MoveFrom (icn1, iTween.Hash ("y", -800, "time", 1, "delay", 0, "islocal", true)); 
		iTween.MoveFrom (icn2, iTween.Hash ("y",-800, "time", 1, "delay", 0.2, "islocal", true)); 
		iTween.MoveFrom (icn3, iTween.Hash ("y", -800, "time", 1, "delay", 0.4, "islocal", true)); 
		iTween.MoveFrom (icn4, iTween.Hash ("y", -800, "time", 1, "delay", 0.6, "islocal", true));
		if (PlayerPrefs.GetString ("noadsdata") == "true") {
			icn1.GetComponent<Button> ().interactable = false;
			icn1.transform.GetChild (1).gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetString ("BMXBIKEUNLOCKERSKEY") == "11111") {
			icn2.GetComponent<Button> ().interactable = false;
			icn2.transform.GetChild (1).gameObject.SetActive (false);
		}
		if (PlayerPrefs.GetString ("BMXRACERLEVELLOCKS") == "1111111111111111111111111") {
			icn3.GetComponent<Button> ().interactable = false;
			icn3.transform.GetChild (2).gameObject.SetActive (false);
		}
		// The combined bikes-and-levels item is disabled only when both the bike string and the
		// level string are fully unlocked.
		if (PlayerPrefs.GetString ("BMXRACERLEVELLOCKS") == "1111111111111111111111111" && PlayerPrefs.GetString ("BMXBIKEUNLOCKERSKEY") == "11111") {
			icn4.transform.GetChild (2).gameObject.SetActive (false);
			icn4.GetComponent<Button> ().interactable = false;
		}
		
		// A SKU with no saved entry shows the default "BUY" text.
		txt1.text = PlayerPrefs.GetString (GirlGameConfigs.mee.skus [0], "BUY");
		txt2.text = PlayerPrefs.GetString (GirlGameConfigs.mee.skus [1], "BUY");
		txt3.text = PlayerPrefs.GetString (GirlGameConfigs.mee.skus [2], "BUY");
		txt4.text = PlayerPrefs.GetString (GirlGameConfigs.mee.skus [3], "BUY");
	}
	
	public void OnNoAdsClick ()
	{
		if (RPlayer.Instance)
			RPlayer.Instance.PlayClip1 ();
		GirlGameConfigs.mee.PurchaseItem (0);
	}
	
	public void OnUnlockBikesClick ()
	{
		if (RPlayer.Instance)
			RPlayer.Instance.PlayClip1 ();
		GirlGameConfigs.mee.PurchaseItem (1);
	}
	
	public void OnUnlockLevelsClick ()
	{
		if (RPlayer.Instance)
			RPlayer.Instance.PlayClip1 ();
		GirlGameConfigs.mee.PurchaseItem (2);
	}
	
	public void OnUnlockBikesnLevelsClick ()
	{
		if (RPlayer.Instance)
			RPlayer.Instance.PlayClip1 ();
		GirlGameConfigs.mee.PurchaseItem (3);
	}
	
	
	/// <summary>
	/// PrevPage must be set before this runs; Upgrade.OnCoinsClick sets it to the upgrade page
	/// right after opening the shop.
	/// </summary>
	public void OnBackClick ()
	{
		if (RPlayer.Instance)
			RPlayer.Instance.PlayClip1 ();
		this.gameObject.SetActive (false);
		UIManager.Instance.PrevPage.SetActive (true);
	}
}
