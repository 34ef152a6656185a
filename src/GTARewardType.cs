/// <summary>
/// What a watched rewarded video gives.
/// </summary>
public enum GTARewardType {
	fullhealthresume,
	coins200,
	unlockWeapon,
	unlockmissions
}
