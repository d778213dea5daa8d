/*
 * Copies the eight display fields of a news service entry onto an existing list item in place; the
 * entry must not be null.
 */
using ALNEVEX.Models;
using ALNEVEX.Core.Services.News.Models;

namespace ALNEVEX.Extensions
{
    public static class MappingExtensions
    {
        public static void MapFromServiceNewsEntry(this NewsListItem self, NewsEntry e)
        {
			self.Id = e.Id;
		    self.Title = e.Title;
		    self.HtmlContent = e.HtmlContent;
		    self.SourceUrl = e.SourceUrl;
		    self.Date = e.Date;
		    self.Image = e.Image;
		    self.Video = e.Video;
			self.IsPinned = e.IsPinned;
		}
	}
}
