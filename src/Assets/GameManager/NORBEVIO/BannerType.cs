/// <summary>
/// AdMob banner size to request; the tests turn LEADERBOARD into a Leaderboard banner.
/// </summary>
public enum BannerType
{
    BANNER,
    IAB_BANNER,
    LEADERBOARD,
    MEDIUM_RECTANGLE,
    SMART_BANNER
}
