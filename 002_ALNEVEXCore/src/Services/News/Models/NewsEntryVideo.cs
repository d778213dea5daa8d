/*
 * A video attached to a news entry: link, source, preview picture URL, caption and description.
 */
namespace ALNEVEX.Core.Services.News.Models
{
    public class NewsEntryVideo
    {
        public string Url { get; set; }

        public string Source { get; set; }

        public string ImageUrl { get; set; }

        public string Caption { get; set; }

        public string Description { get; set; }
    }
}
