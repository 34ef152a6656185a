/*
 * Pause menu buttons. Each one sets Time.timeScale back to 1 and hides all UIManager pages; Home
 * and Replay also reset checkpoints before loading Menu or the selected level's scene.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	
	void Start () {
	
	}
	
	public void OnContinueClick(){
		Time.timeScale = 1;
		UIManager.Instance.HideAll ();
		if (RPlayer.Instance) {
			// Stop then Play restarts the music track from its beginning.
			RPlayer.Instance.StopMusic ();
			RPlayer.Instance.PlayMusic ();
		}
	}

	public void OnHomeClick(){
		CheckPointController.Reset ();
		Time.timeScale = 1;
		UIManager.Instance.HideAll ();
		Application.LoadLevel ("Menu");
	}

	public void OnReplayClick(){
		CheckPointController.Reset ();
		Time.timeScale = 1;
		UIManager.Instance.HideAll ();
		Application.LoadLevel ("Level "+GameManager.selectedlevel);
	}
}
