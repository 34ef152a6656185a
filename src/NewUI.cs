using UnityEngine;

/// <summary>
/// The group of extra buttons that pages show and hide.
/// </summary>
public class NewUI : MonoBehaviour {
	public static NewUI Instance;
	public GameObject[] allNewUI;

	void Awake () {
		Instance = this;
	}

	public void ShowAllNewUI(){
		for (int i = 0; i < allNewUI.Length; i++) {
			allNewUI [i].SetActive (true);
		}
	}

	public void HideNewAllUI(){
		for (int i = 0; i < allNewUI.Length; i++) {
			allNewUI [i].SetActive (false);
		}
	}
}
