/*
 * Keeps the chosen level and bike as statics, and stores the coin balance in PlayerPrefs.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {

	public static int selectedlevel = 1;
	public static int selectedbike = 1;

	public static int SavedCoins{
		get{
			// Returns 10 when no coin value has been saved yet.
			return PlayerPrefs.GetInt("BMX_RACERCOINS",10);
		}
		set{
			PlayerPrefs.SetInt("BMX_RACERCOINS",value);
		}
	}
}
