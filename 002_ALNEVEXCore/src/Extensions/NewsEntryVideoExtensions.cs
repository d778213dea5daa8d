/*
 * A video counts as empty when either its Url or its Source is null, empty or whitespace;
 * EnsureValues replaces each null text field with an empty string on the same instance and returns
 * it for chaining.
 */
using ALNEVEX.Core.Services.News.Models;

namespace ALNEVEX.Core.Extensions
{
    public static class NewsEntryVideoExtensions
    {
        public static bool IsEmpty(this NewsEntryVideo video)
        {
            return string.IsNullOrWhiteSpace(video.Url) || string.IsNullOrWhiteSpace(video.Source);
        }

        public static NewsEntryVideo EnsureValues(this NewsEntryVideo video)
        {
            video.Url = video.Url ?? "";
            video.Source = video.Source ?? "";
            video.ImageUrl = video.ImageUrl ?? "";
            video.Caption = video.Caption ?? "";
            video.Description = video.Description ?? "";
            return video;
        }
    }
}
