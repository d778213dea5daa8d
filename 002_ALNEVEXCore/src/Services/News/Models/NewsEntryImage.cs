/*
 * An image attached to a news entry: its URL, alt text, title and caption.
 */
namespace ALNEVEX.Core.Services.News.Models
{
    public class NewsEntryImage
    {
        public string Url { get; set; }

        public string Alt { get; set; }

        public string Title { get; set; }

        public string Caption { get; set; }
    }
}
