/*
 * Contract for the platform's identifier string, screen size and user agent string.
 */
namespace ALNEVEX.Analytics
{
    public interface IPlatformInfoProvider
    {
        string UUID { get; }

        ScreenResolution ScreenResolution { get; }

        string UserAgent { get; }
    }

    /// <summary>
    /// Mutable value type, so each copy holds its own width and height.
    /// </summary>
    public struct ScreenResolution
    {
        public int Width { get; set; }

        public int Height { get; set; }
    }
}
