/*
 * Video quality levels as ints from SD 0, Unknown -1.
 */
namespace GooglePlayGames.BasicApi
{
    public enum VideoQualityLevel
    {
        Unknown = -1,
        SD = 0,
        HD = 1,
        XHD = 2, // 720p
        FullHD = 3 // 1080p
    }
}
