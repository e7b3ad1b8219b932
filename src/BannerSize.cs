/// <summary>
/// The size of the AdMob banner.
/// </summary>
public enum BannerSize
{
	Banner,
	SmartBanner,
	MediumRectangle,
	IABBanner,
	Leaderboard
}
