/*
 * Holds level data set in the inspector; Awake is empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {
	public string Level;
	public int TotalLevels;
	
	public GameObject[] LevelIcons;

	void Awake () {
	}
	
}
