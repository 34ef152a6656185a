using UnityEngine;

/// <summary>
/// Sound toggle matching Menu. The state is the global listener volume and is not saved here.
/// </summary>
public class Setting : MonoBehaviour {

	public  GameObject OnBtn,OffBtn;
	// Runs each time the page opens, so it shows a change made on the Menu page.
	void OnEnable () {
		if (AudioListener.volume == 0) {
			OffBtn.SetActive (true);
			OnBtn.SetActive (false);
		} else {
			OffBtn.SetActive (false);
			OnBtn.SetActive(true);
		}
	}
	/// <summary>
	/// Shown while sound is on, and clicking it mutes.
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
	public void OnBackClick(){
		this.gameObject.SetActive (false);
		UIManager.Instance.ShowMenu ();
	}
}
