using Xamarin.Forms;

namespace ALNEVEX.Pages
{
    /// <summary>
    /// Colours shared by the form pages.
    /// </summary>
    public static class ContentPageModel
    {
        /// <summary>
        /// The dark blue of the app's label texts (ALNEVEXBlue2).
        /// </summary>
        public static readonly Color TextColor = Color.FromHex("#003253");
    }
}
