/*
 * Shows the help image when the scene starts, then after one second waits out about another
 * second, records in PlayerPrefs that help was seen, and loads the scene of the selected level.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Help : MonoBehaviour {
	
	public Image helpimg;
	IEnumerator FadeIn(){
		
		Color col = helpimg.color;
		float ft = 0f;
		while (ft <= 10f) {
			col.a = ft;
			helpimg.color = col;
			yield return new WaitForSeconds (0.1f);
			ft += 0.1f;
		}
	}
	void Start () {
		StartCoroutine(FadeIn());
		Invoke ("CloseImg", 1.0f);
		GirlGameConfigs.hidePlusButton ();
	}
	void CloseImg(){
		StartCoroutine (FadeOut ());
	}
	IEnumerator FadeOut(){
		float ft = 1f;
		// Twenty 0.05 s steps give roughly a one-second wait before the scene changes.
		while (ft>0f) {
			yield return new WaitForSeconds (.05f);
			ft -= .05f;
		}
		PlayerPrefs.SetString ("bmxracerhelpkey","keysetted");
		Application.LoadLevel ("Level "+GameManager.selectedlevel);
	}
}
