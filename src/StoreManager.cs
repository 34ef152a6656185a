/// <summary>
/// Keys and counts of the store's unlocks. The arrays are indexed by bike number minus one; bike 1 is
/// open from the start, so it needs no videos.
/// </summary>
public class StoreManager {
	public static string freeResumesPurchased = "BMXRACERFREERESUMES";
	public static int[] VideoCounts = {0, 2, 3, 4, 5};
	public static string[] VideoKeys = {"BMXBIKEVIDEOS1", "BMXBIKEVIDEOS2", "BMXBIKEVIDEOS3", "BMXBIKEVIDEOS4", "BMXBIKEVIDEOS5"};
	public static string[] bikesUnlockSystem = {"BMXBIKEVIDUNLOCK1", "BMXBIKEVIDUNLOCK2", "BMXBIKEVIDUNLOCK3", "BMXBIKEVIDUNLOCK4", "BMXBIKEVIDUNLOCK5"};
	public static string selectedBikeIndex = "BMXSELECTEDBIKEINDEX";
	public static int oldBikeIndex;
}
