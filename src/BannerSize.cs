/// <summary>
/// The size of the AdMob banner.
/// </summary>
public enum BannerSize
{
	Banner
}
