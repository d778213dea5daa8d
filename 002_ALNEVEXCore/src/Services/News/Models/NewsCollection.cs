/*
 * One page of news entries, together with links to the neighbouring pages and page counters.
 */
namespace ALNEVEX.Core.Services.News.Models
{
	public class NewsCollection
	{
        public string PreviousPageUrl { get; set; }

        public string NextPageUrl { get; set; }

        public int PageNumber { get; set; }

        public int TotalNumPages { get; set; }

        public NewsEntry[] NewsEntries { get; set; }
	}
}
