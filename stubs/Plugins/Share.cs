// Stand-in for Plugin.Share: opening a page in the browser prints "[browser] URL".
using System;

namespace Plugin.Share.Abstractions
{
    public class ShareColor
    {
        public ShareColor(int r, int g, int b)
        {
            R = r; G = g; B = b;
        }

        public int R { get; }
        public int G { get; }
        public int B { get; }
    }

    public class BrowserOptions
    {
        public bool UseSafariWebViewController { get; set; }
        public ShareColor SafariBarTintColor { get; set; }
        public ShareColor SafariControlTintColor { get; set; }
        public bool ChromeShowTitle { get; set; }
        public ShareColor ChromeToolbarColor { get; set; }
    }

    public interface IShare
    {
        void OpenBrowser(string url, BrowserOptions options = null);
    }
}

namespace Plugin.Share
{
    using Plugin.Share.Abstractions;

    public static class CrossShare
    {
        /// <summary>
        /// Fixed true in this stub. The real plugin reports whether the current platform supports
        /// sharing.
        /// </summary>
        public static bool IsSupported => true;

        public static IShare Current { get; } = new Browser();

        private class Browser : IShare
        {
            /// <summary>
            /// This stub ignores options. The real plugin uses them to style the in-app browser:
            /// the Safari view controller on iOS and Chrome custom tabs on Android.
            /// </summary>
            public void OpenBrowser(string url, BrowserOptions options = null) => Console.WriteLine("[browser] " + url);
        }
    }
}
