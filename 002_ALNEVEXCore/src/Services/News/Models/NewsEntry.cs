/*
 * A single flattened news item: its text, source link, date, pin and front-page flags, and an
 * optional image and video.
 */
using System;

namespace ALNEVEX.Core.Services.News.Models
{
	public class NewsEntry
	{
		public int Id { get; set; }

		public String Title { get; set; }

		public String HtmlContent { get; set; }

		public String SourceUrl { get; set; }

		public DateTime Date { get; set; }

		public bool IsPinned { get; set; }

        public bool IsFrontPage { get; set; }

        public NewsEntryVideo Video { get; set; }

        public NewsEntryImage Image { get; set; }
	}
}
