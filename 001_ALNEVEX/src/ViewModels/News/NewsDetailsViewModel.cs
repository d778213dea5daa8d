/*
 * Renders one news item as HTML for a WebView: setting NewsItem fills an embedded HTML template by
 * replacing {{{Name}}} placeholders with the item's encoded text and with block/none display
 * flags, then publishes the result as HtmlSource.
 */
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;
using ALNEVEX.Core.Services.News.Models;
using ALNEVEX.Models;
using ALNEVEX.Mvvm;
using Xamarin.Forms;

namespace ALNEVEX.ViewModels.News
{
    public class NewsDetailsViewModel : ViewModel
    {
        #region fields

        private HtmlWebViewSource _htmlSource;
        private NewsListItem _newsItem;

        #endregion


        #region properties

        public HtmlWebViewSource HtmlSource { get { return _htmlSource; } set { SetProperty(ref _htmlSource, value); } }
        /// <summary>
        /// Update runs before SetProperty, so HtmlSource is already rebuilt when the NewsItem
        /// change is raised; assigning the same item again still rebuilds the HTML.
        /// </summary>
        public NewsListItem NewsItem { get { return _newsItem; } set { Update(value); SetProperty(ref _newsItem, value); } }

        #endregion

        #region ctor

        public NewsDetailsViewModel()
        {
        }

        #endregion

        #region methods

        void Update(NewsListItem item)
        {
            // get template
            var assembly = GetType().GetTypeInfo().Assembly;
            Stream templateStream = assembly.GetManifestResourceStream("ALNEVEX.Resources.Templates.NewsTemplate.html");
            var html = "";

            // The template is read as UTF-16 (Encoding.Unicode) unless a byte order mark in the
            // resource says otherwise.
            using (var reader = new StreamReader(templateStream, Encoding.Unicode))
            {
                html = reader.ReadToEnd();
            }

            // replace title and description
            var title = " "; // if we replace with empty string, element hides :(
            // Only press items with a non-blank title show that title; other items keep the single
            // space and get TitleDisplay none.
            if (item.NewsSourceType == NewsSourceType.Press && !string.IsNullOrWhiteSpace(item.Title))
            {
                title = item.Title;
            }
            html = html.Replace("{{{NewsTitle}}}", Encode(title));
            html = html.Replace("{{{TitleDisplay}}}",item.NewsSourceType == NewsSourceType.Press ? "block":"none");
            html = html.Replace("{{{NewsDate}}}", Encode(item.FormattedDate));
            html = html.Replace("{{{AccessibleNewsDate}}}", Encode(item.AccessibleFormattedDate));

            // An image or video counts as present only when it has a Url; when the object is
            // missing, an empty one supplies null fields, which Encode turns into empty text.
            bool hasImage = item.Image != null && item.Image.Url != null;
            var newsImage = item.Image ?? new NewsEntryImage();
            html = html.Replace("{{{ImageDisplay}}}", hasImage ? "block" : "none");
            html = html.Replace("{{{NewsImageUrl}}}", Encode(newsImage.Url));
            html = html.Replace("{{{NewsImageAlt}}}", Encode(newsImage.Alt));
            html = html.Replace("{{{NewsImageCaption}}}", Encode(newsImage.Caption));

            bool hasVideo = item.Video != null && item.Video.Url != null;
            var newsVideo = item.Video ?? new NewsEntryVideo();
            html = html.Replace("{{{VideoDisplay}}}", hasVideo ? "block" : "none");
            html = html.Replace("{{{NewsVideoImageUrl}}}", Encode(newsVideo.ImageUrl));
            html = html.Replace("{{{NewsVideoCaption}}}", Encode(newsVideo.Caption));
            html = html.Replace("{{{NewsVideoUrl}}}", Encode(newsVideo.Url));
            html = html.Replace("{{{NewsVideoSource}}}", Encode(newsVideo.Source));

            // The content is inserted without encoding because it is already HTML markup.
            html = html.Replace("{{{NewsContent}}}", item.HtmlContent ?? "");

            // do not display source link for social news
            bool needsSourceLink = item.NewsSourceType == NewsSourceType.Press && !string.IsNullOrWhiteSpace(item.SourceUrl);
            // The source URL is still written into the template when the link is hidden.
            html = html.Replace("{{{NewsSourceDisplay}}}", needsSourceLink ? "block":"none");
            html = html.Replace("{{{NewsSourceUrl}}}", Encode(item.SourceUrl));

            // set to property
            var htmlSource = new HtmlWebViewSource
            {
                Html = html
            };
            HtmlSource = htmlSource;
        }

        private static string Encode(string value)
        {
            // Null becomes empty text, then HTML special characters are escaped, so "A & B"
            // becomes "A &amp; B".
            return WebUtility.HtmlEncode(value ?? "");
        }
        #endregion
    }
}
