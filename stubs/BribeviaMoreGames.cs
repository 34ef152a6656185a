// Stand-in for BribeviaMoreGames, the cross-promotion plug-in: its more-games page and popup are printed.
using UnityEngine;

public class BribeviaMoreGames
{
	public static BribeviaMoreGames mee = new BribeviaMoreGames ();

	public void ShowMoreGames ()
	{
		Debug.Log ("[more games] page shown");
	}

	public void HideMoreGames ()
	{
		Debug.Log ("[more games] popup hidden");
	}
}
