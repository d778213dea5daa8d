/*
 * Treats an image as absent when its Url is null, empty or whitespace, and replaces null text
 * fields with empty strings in place, returning the same instance so the call can be chained.
 */
using ALNEVEX.Core.Services.News.Models;

namespace ALNEVEX.Core.Extensions
{
    public static class NewsEntryImageExtensions
    {
        public static bool IsEmpty(this NewsEntryImage image)
        {
            return string.IsNullOrWhiteSpace(image.Url);
        }

        public static NewsEntryImage EnsureValues(this NewsEntryImage image)
        {
            image.Url = image.Url ?? "";
            image.Alt = image.Alt ?? "";
            image.Title = image.Title ?? "";
            image.Caption = image.Caption ?? "";
            return image;
        }
    }
}
