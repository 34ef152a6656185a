/*
 * Shows the completion page the first time an object named char_anim enters this trigger, and
 * raises the static completed flag.
 */
using UnityEngine;
using Prime31;

public class LCCheck : MonoBehaviour {
	/// <summary>
	/// Per-object guard, so repeated trigger entries show the page only once.
	/// </summary>
	private bool lc = false;
	public static bool completed = false;
	void OnTriggerEnter(Collider other){
		print ("got obj:" + other.name);
		if (other.name == "char_anim" && lc == false) {
			lc = true;
			completed=true;
			UIManager.Instance.ShowComplete ();
		}
	}
}
