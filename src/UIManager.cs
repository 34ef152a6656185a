/*
 * Switches the UI between full-screen pages by deactivating every page and then activating one,
 * and exposes itself through the static Instance. On Awake it picks the starting page from the
 * static Externalload if that is set, else from the inspector's showingpage, and then makes the
 * scene's ad calls. Music follows the page: HideAll stops it, and the menu, shop, level selection
 * and upgrade pages start it again, while settings, pause, fail, complete and loading leave it
 * off.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
	public static UIManager Instance;

	public GameObject Menu;
	public GameObject Setting;
	public GameObject Shop;
	public GameObject LevelSelection;
	public GameObject Upgrade;
	public GameObject Pause;
	public GameObject Fail;
	public GameObject Complete;
	public GameObject Loading;
	public static string clickvidbtn=string.Empty;
	public enum DefaultPage
	{
			showMenu,
			showSetting,
			showShop,
			showLevels,
			showUpgrade,
			showFail,
			showComplete,
			None
	}
	[Header("Default Show Page")]
	public DefaultPage showingpage;
	GameObject prev_page;
	public static DefaultPage Externalload=DefaultPage.None;

	void Awake ()
	{
		// Clearing this flag at scene start lets ShowFail act again in the new scene.
		LCCheck.completed = false;
		// Externalload is a one-shot request, because every Show method goes through HideAll,
		// which resets it to None.
		if (Externalload != DefaultPage.None)
			showingpage = Externalload;
		if (showingpage == UIManager.DefaultPage.showMenu)
			ShowMenu ();
		if (showingpage == UIManager.DefaultPage.showSetting)
			ShowSettings ();
		if (showingpage == UIManager.DefaultPage.showShop)
			ShowShop ();
		if (showingpage == UIManager.DefaultPage.showLevels)
			ShowLevelSelection ();
		if (showingpage == UIManager.DefaultPage.showUpgrade)
			ShowUpgrade ();
		if (showingpage == UIManager.DefaultPage.showFail)
			ShowFail ();
		if (showingpage == UIManager.DefaultPage.None)
			HideAll ();
		if (showingpage == UIManager.DefaultPage.showComplete)
			ShowComplete ();
		
		Instance = this;
		GirlGameConfigs.mee.showRotationAds(GameManager.selectedlevel,AdsPageType.ingame,false);
		GirlGameConfigs.hidePlusButton();
		GirlGameConfigs.mee.HideMoreGamesPopup();
		// Only scenes other than Menu load in-game ads, and the flag is cleared after one request,
		// so later Awake calls skip the request until the flag is true again.
		if(Application.loadedLevelName!="Menu")
		{
			GirlGameConfigs.mee.loadAdmobForIngame();
			if(GirlGameConfigs.canrequestAdInIngameNow)
			{
				GirlGameConfigs.mee.nextRequest();
				GirlGameConfigs.canrequestAdInIngameNow=false;
			}
		}
	}
	
	/// <summary>
	/// Page that Shop.OnBackClick re-activates; nothing in this class sets it, so callers assign it
	/// after opening the shop.
	/// </summary>
	public GameObject PrevPage {
		get {
			return prev_page;
		}
		set {
			prev_page = value;
		}
	}
	
	public void HideAll ()
	{
		this.Menu.SetActive (false);
		this.Setting.SetActive (false);
		this.Shop.SetActive (false);
		this.Upgrade.SetActive (false);
		LevelSelection.SetActive (false);
		this.Pause.SetActive (false);
		this.Fail.SetActive (false);
		this.Loading.SetActive (false);
		this.Complete.SetActive (false);
		Externalload = DefaultPage.None;
		if (RPlayer.Instance)
			RPlayer.Instance.StopMusic ();
	}
	
	public void ShowMenu ()
	{
		HideAll ();
		this.Menu.SetActive (true);
		if (RPlayer.Instance)
			RPlayer.Instance.PlayMusic ();
	}
	
	public void ShowSettings ()
	{
		HideAll ();
		this.Setting.SetActive (true);
	}
	
	public void ShowShop ()
	{
		HideAll ();
		this.Shop.SetActive (true);
		if (RPlayer.Instance)
			RPlayer.Instance.PlayMusic ();
	}
	
	public void ShowLevelSelection ()
	{
		HideAll ();
		LevelSelection.SetActive (true);
		if (RPlayer.Instance)
			RPlayer.Instance.PlayMusic ();
		NewUI.Instance.HideNewAllUI ();
	}
	
	public void ShowUpgrade ()
	{
		HideAll ();
		this.Upgrade.SetActive (true);
		if (RPlayer.Instance)
			RPlayer.Instance.PlayMusic ();
	}
	
	/// <summary>
	/// Does nothing once LCCheck.completed is true, so a fail cannot replace a level that is
	/// already completed.
	/// </summary>
	public void ShowFail ()
	{
		if (LCCheck.completed)
			return;
		
		HideAll ();	
		if (!this.Complete.activeInHierarchy) {
			this.Fail.SetActive (true);
		}


	}
	
	public void ShowComplete ()
	{
		HideAll ();
		this.Complete.SetActive (true);
	}
	
	public void ShowPause ()
	{
		HideAll ();
		this.Pause.SetActive (true);
	}
	
	
	public void ShowLoading ()
	{
		HideAll ();
		this.Loading.SetActive (true);
		if (RPlayer.Instance)
			RPlayer.Instance.StopMusic ();
	}
	
	
	/// <summary>
	/// Freezes game time with timeScale 0 and is ignored while the fail page is up; whatever closes
	/// the pause page has to restore the time scale.
	/// </summary>
	public void OnPauseBtnClick ()
	{
		if (this.Fail.activeInHierarchy)
			return;
		Time.timeScale = 0;
		HideAll ();
		this.ShowPause ();
	}
	
	
}
