/// <summary>
/// Where a rotation ad is asked for: the fail page or in game.
/// </summary>
public enum AdsPageType {
	lf,
	ingame
}
