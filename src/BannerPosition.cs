/// <summary>
/// Where the AdMob banner sits on the screen.
/// </summary>
public enum BannerPosition
{
	Bottom
}
