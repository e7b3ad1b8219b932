/// <summary>
/// Where the AdMob banner sits on the screen.
/// </summary>
public enum BannerPosition
{
	Top,
	Bottom,
	TopLeft,
	TopRight,
	BottomLeft,
	BottomRight,
	Center
}
