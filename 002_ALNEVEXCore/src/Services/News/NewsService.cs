/*
 * Fetches a news feed over HTTP and flattens its nested JSON into NewsCollection objects.
 * GetSocialNews and GetPressNews build a default route from the configured ids, and both hand off
 * to GetNews. GetNews downloads the response, deserializes it into the internal NewsResult tree
 * and maps each entry through the small Get helpers. Each helper reads the first element of a
 * list-wrapped field and falls back to an empty string, zero, false, the default date or null when
 * that field is missing. Pagination links come from the first news block of the first body, and
 * any failure yields null instead of a collection.
 */
using System;
using System.Threading.Tasks;
using System.Runtime.Serialization;
using System.Net.Http;
using System.Collections.Generic;
using System.Linq;
using ALNEVEX.Core.Services.News;
using ALNEVEX.Core.Helpers;
using System.Net.Http.Headers;
using ALNEVEX.Core.Extensions;
using ALNEVEX.Core.Services.News.Models;

namespace ALNEVEX.Core.Services.News
{
	public class NewsService : INewsService
	{
		/// <summary>
		/// Supplies BaseAddress for every request and the SocialId and PressId used to build the
		/// default routes; it is read again on each call.
		/// </summary>
		readonly INewsServiceConfiguration _config;

		public NewsService (INewsServiceConfiguration config)
		{
            _config = config;
		}

        /// <summary>
        /// With no route, this builds the default one from SocialId. For example, SocialId 42 gives
        /// "index.php/?id=42&amp;json=1". Any non-null route is passed to GetNews unchanged.
        /// </summary>
        public Task<NewsCollection> GetSocialNews(string route = null)
        {
            if (route == null)
            {
                route = String.Format("index.php/?id={0}&json=1", _config.SocialId);
            }
            return this.GetNews(route);
        }

        /// <summary>
        /// Works like GetSocialNews but defaults to PressId; the two methods differ only in the id
        /// placed into the query string.
        /// </summary>
        public Task<NewsCollection> GetPressNews(string route = null)
        {
            if (route == null)
            {
                route = String.Format("index.php/?id={0}&json=1", _config.PressId);
            }
            return this.GetNews(route);
		}

        /// <summary>
        /// Returns null rather than throwing when the request, the status check, deserialization or
        /// mapping fails, so every caller has to test for null before reading NewsEntries.
        /// </summary>
        private async Task<NewsCollection> GetNews(string route)
        {
            NewsCollection result = null;

            using (var client = new HttpClient())
            {
                // The route is resolved by HttpClient relative to this base address, so the
                // default relative route is appended to it.
                client.BaseAddress = new Uri(_config.BaseAddress);

                try
                {
                    HttpResponseMessage response = await client.GetAsync(route);
                    // A non-success status code throws here and ends in the catch blocks below, so
                    // an error response also yields null.
                    response.EnsureSuccessStatusCode();
                    var jsonString = await response.Content.ReadAsStringAsync();
                    // Deserialization and mapping run on a thread-pool thread. An exception thrown
                    // inside the lambda, for example a NullReferenceException when the parsed
                    // result is null, is rethrown at this await and caught below.
                    result = await Task.Run(() =>
                    {
                        var serializer = new JsonSerializer();
                        var jsonResult = serializer.Deserialize<NewsResult>(jsonString);
                        var newsEntries = new List<NewsEntry>();

                        // Entries are read when any news block of the first body has some; a block
                        // without an entries list adds none.
                        if (jsonResult.Content != null && jsonResult.Content.Bodies != null
                            && jsonResult.Content.Bodies.Any()
                            && jsonResult.Content.Bodies.First().News != null
                            && jsonResult.Content.Bodies.First().News.Any(n => n.Entries != null && n.Entries.Any()))
                        {
                            // Walks every news block of the first body, not only the blocks the
                            // check above found with entries. Bodies after the first are not read
                            // here, so their entries are dropped.
                            for (int i = 0; i < jsonResult.Content.Bodies.First().News.Count; i++)
                            {
                                // A block whose Entries is null maps an empty list and adds
                                // nothing. Select is lazy, so the helpers for each entry run when
                                // AddRange enumerates the sequence, still inside the Task.Run
                                // lambda.
                                var newsEntriesPart = (jsonResult.Content.Bodies.First().News.ElementAt(i).Entries ?? new List<NewsEntryResult>()).Select
                                (e => new NewsEntry
                                {
                                    Id = GetNewsUid(e),
                                    Title = GetNewsTitle(e),
                                    SourceUrl = GetNewsFeedUrl(e),
                                    HtmlContent = GetNewsHtmlContentText(e),
                                    IsPinned = GetNewsIsPinned(e),
                                    Date = GetNewsDate(e),
                                    Image = GetNewsImage(e),
                                    Video = GetNewsVideo(e)
                                            });

                                newsEntries.AddRange(newsEntriesPart);
                            }
                        }

                        // When no entries were found, NewsEntries is an empty array rather than
                        // null, while the page links can still be set from the pagination block.
                        return new NewsCollection
                        {
                            NewsEntries = newsEntries.ToArray(),
                            PreviousPageUrl = GetPreviousPageUrl(jsonResult),
                            NextPageUrl = GetNextPageUrl(jsonResult)
                        };
                    });

                }
                catch (HttpRequestException)
                {
                    return null;
                }
                catch (Exception)
                {
                    return null;
                }
            }

            return result;
        }

        /// <summary>
        /// Takes the first newsuid value. An entry with a missing or empty uid list gets 0, so
        /// several entries can share the id 0.
        /// </summary>
        private int GetNewsUid (NewsEntryResult entry)
        {
            var result = 0;

            if (entry.NewsUids != null 
                && entry.NewsUids.Any())
            {
                result = entry.NewsUids.First().Val;
            }

            return result;
        }

        /// <summary>
        /// Returns the first title value, or an empty string when the list is missing or empty or
        /// its first val is null; any later titles are ignored.
        /// </summary>
        private string GetNewsTitle (NewsEntryResult entry)
        {
            var result = "";

            if (entry.Titles != null 
                && entry.Titles.Any()
                && entry.Titles.First().Val != null)
            {
                result = entry.Titles.First().Val;
            }

            return result;
        }

        /// <summary>
        /// Uses the same first-value-or-empty-string rule as GetNewsTitle, applied to the feedurl
        /// list.
        /// </summary>
        private string GetNewsFeedUrl (NewsEntryResult entry)
        {
            var result = "";

            if (entry.FeedUrls != null 
                && entry.FeedUrls.Any()
                && entry.FeedUrls.First().Val != null)
            {
                result = entry.FeedUrls.First().Val;
            }

            return result;
        }

        /// <summary>
        /// Reads the text of the first htmlcontent block only, through GetNewsHtmlContentResult. A
        /// missing block, text list or value gives an empty string, so HtmlContent is never null.
        /// </summary>
        private string GetNewsHtmlContentText (NewsEntryResult entry)
        {
            var result = "";

            var htmlContent = GetNewsHtmlContentResult(entry);

            if (htmlContent != null 
                && htmlContent.Texts != null
                && htmlContent.Texts.Any()
                && htmlContent.Texts.First().Val != null)
            {
                result = htmlContent.Texts.First().Val;
            }

            return result;
        }

        /// <summary>
        /// An entry is pinned when its first istop value is non-zero: 1 or any other non-zero
        /// number gives true, while 0 or a missing or empty list gives false.
        /// </summary>
        private bool GetNewsIsPinned (NewsEntryResult entry)
        {
            var result = false;

            if (entry.IsTops != null 
                && entry.IsTops.Any())
            {
                result = entry.IsTops.First().Val != 0;
            }

            return result;
        }

        /// <summary>
        /// Uses the Date already parsed by NewsDateResult. With no date list, or when the first val
        /// did not parse, the entry gets the default DateTime value.
        /// </summary>
        private DateTime GetNewsDate (NewsEntryResult entry)
        {
            var result = new DateTime();

            if (entry.Dates != null 
                && entry.Dates.Any())
            {
                result = entry.Dates.First().Date;
            }

            return result;
        }

        /// <summary>
        /// Only the first image of the first htmlcontent block is used. Null URL, alt and title
        /// become empty strings before the IsEmpty check, so that check never sees null fields.
        /// </summary>
        private NewsEntryImage GetNewsImage (NewsEntryResult entry)
        {
            NewsEntryImage result = null;

            var htmlContent = GetNewsHtmlContentResult(entry);

            if (htmlContent != null 
                && htmlContent.Images != null
                && htmlContent.Images.Any())
            {
                var resultImage = htmlContent.Images.First();

                result = new NewsEntryImage
                {
                    Url = resultImage.ImageUrl ?? "",
                    Alt = resultImage.ImageAlt ?? "",
                    Title = resultImage.ImageTitle ?? "",
                    Caption = ""
                };
                // The caption comes from the image's attr object, which may be absent; in that
                // case the caption stays empty.
                if (resultImage.Attr != null 
                    && resultImage.Attr.Caption != null)
                {
                    result.Caption = resultImage.Attr.Caption;
                }

                // An image that IsEmpty reports as empty is dropped to null; otherwise the entry
                // receives whatever EnsureValues returns.
                result = result.IsEmpty() ? null : result.EnsureValues();
            }

            return result;
        }

        /// <summary>
        /// Requires the first video of the first htmlcontent block to carry an attr object. A first
        /// video without one yields null, even when later videos have attrs.
        /// </summary>
        private NewsEntryVideo GetNewsVideo (NewsEntryResult entry)
        {
            NewsEntryVideo result = null;

            var htmlContent = GetNewsHtmlContentResult(entry);

            if (htmlContent != null 
                && htmlContent.Videos != null
                && htmlContent.Videos.Any()
                && htmlContent.Videos.First().Attr != null)
            {
                var resultVideoAttr = htmlContent.Videos.First().Attr;

                result = new NewsEntryVideo
                {
                    Url = resultVideoAttr.Link ?? "",
                    Source = resultVideoAttr.Source ?? "",
                    ImageUrl = resultVideoAttr.Picture ?? "",
                    Caption = resultVideoAttr.Caption ?? "",
                    Description = resultVideoAttr.Description ?? ""
                };
                // Uses the same rule as for images: IsEmpty turns the video into null, otherwise
                // the result of EnsureValues is kept.
                result = result.IsEmpty() ? null : result.EnsureValues();
            }

            return result;
        }

        /// <summary>
        /// Follows previous[0].a[0].attr.href inside the pagination block and returns null as soon
        /// as any step along that path is missing or empty.
        /// </summary>
        private string GetPreviousPageUrl (NewsResult result)
        {
            string previousPageUrl = null;

            var pagination = GetPaginationResult(result);

            if (pagination != null 
                && pagination.Previous != null
                && pagination.Previous.Any()
                && pagination.Previous.First().As != null
                && pagination.Previous.First().As.Any()
                && pagination.Previous.First().As.First().Attr != null
                && pagination.Previous.First().As.First().Attr.Href != null)
            {
                previousPageUrl = pagination.Previous.First().As.First().Attr.Href;
            }

            return previousPageUrl;
        }

        /// <summary>
        /// Mirrors GetPreviousPageUrl on the next list. Both methods call GetPaginationResult
        /// separately, so the same pagination object is located twice per response.
        /// </summary>
        private string GetNextPageUrl (NewsResult result)
        {
            string nextPageUrl = null;

            var pagination = GetPaginationResult(result);

            if (pagination != null 
                && pagination.Nexts != null
                && pagination.Nexts.Any()
                && pagination.Nexts.First().As != null
                && pagination.Nexts.First().As.Any()
                && pagination.Nexts.First().As.First().Attr != null
                && pagination.Nexts.First().As.First().Attr.Href != null)
            {
                nextPageUrl = pagination.Nexts.First().As.First().Attr.Href;
            }

            return nextPageUrl;
        }

        /// <summary>
        /// Pagination is read only from the first news block of the first body. A pagination list
        /// in any other block or body is ignored.
        /// </summary>
        private NewsPaginationResult GetPaginationResult(NewsResult result)
        {
            NewsPaginationResult pagination = null;

            if (result.Content != null 
                && result.Content.Bodies != null
                && result.Content.Bodies.Any()
                && result.Content.Bodies.First().News != null
                && result.Content.Bodies.First().News.Any()
                && result.Content.Bodies.First().News.First().Paginations != null
                && result.Content.Bodies.First().News.First().Paginations.Any())
            {
                pagination = result.Content.Bodies.First().News.First().Paginations.First();
            }

            return pagination;
        }

        /// <summary>
        /// Shared by the text, image and video helpers, so all three read the same first
        /// htmlcontent block; any further blocks are ignored.
        /// </summary>
        private NewsHtmlContentResult GetNewsHtmlContentResult(NewsEntryResult entry)
        {
            NewsHtmlContentResult htmlContent = null;

            if (entry.HtmlContents != null 
                && entry.HtmlContents.Any())
            {
                htmlContent = entry.HtmlContents.First();
            }

            return htmlContent;
        }

        #region NewsResult classes to encapsulate result

        /// <summary>
        /// The feed wraps scalar fields in lists of objects that carry a val, which is why the
        /// helpers take the first element and then its Val. The DataMember names give the JSON
        /// keys.
        /// </summary>
        [DataContract]
        internal class NewsResult
        {
            [DataMember (Name = "content")]
            public NewsContentResult Content { get; set; }
        }

        [DataContract]
		internal class NewsContentResult
		{
			[DataMember (Name = "body")]
            public List<NewsBodyResult> Bodies { get; set; }
		}

        [DataContract]
        internal class NewsBodyResult
        {
            [DataMember (Name = "news")]
            public List<NewsNewsResult> News { get; set; }
        }

        /// <summary>
        /// A news block can carry both pagination and entries. GetNews reads the entries from every
        /// block of the first body, but pagination is taken from its first block only.
        /// </summary>
        [DataContract]
        internal class NewsNewsResult
        {
            [DataMember (Name = "pagination")]
            public List<NewsPaginationResult> Paginations { get; set; }

            [DataMember (Name = "entries")]
            public List<NewsEntryResult> Entries { get; set; }
        }

        [DataContract]
        internal class NewsPaginationResult
        {
            [DataMember (Name = "next")]
            public List<NewsPaginationPrevNextResult> Nexts { get; set; }

            [DataMember (Name = "previous")]
            public List<NewsPaginationPrevNextResult> Previous { get; set; }
        }

        [DataContract]
        internal class NewsPaginationPrevNextResult
        {
            [DataMember (Name = "a")]
            public List<NewsPaginationAResult> As { get; set; }
        }

        [DataContract]
        internal class NewsPaginationAResult
        {
            [DataMember (Name = "attr")]
            public NewsPaginationAttrResult Attr { get; set; }
        }

        [DataContract]
        internal class NewsPaginationAttrResult
        {
            [DataMember (Name = "href")]
            public string Href { get; set; }
        }

		/// <summary>
		/// Every field is a list even where one value is expected, and the helpers read only
		/// element 0 of each list.
		/// </summary>
		[DataContract]
        internal class NewsEntryResult
		{
            [DataMember (Name = "newsuid")]
            public List<NewsIntResult> NewsUids { get; set; }

			[DataMember (Name = "title")]
			public List<NewsStringResult> Titles { get; set; }

            [DataMember (Name = "feedurl")]
			public List<NewsStringResult> FeedUrls { get; set; }

			[DataMember (Name = "date")]
            public List<NewsDateResult> Dates { get; set; }

            [DataMember (Name = "htmlcontent")]
            public List<NewsHtmlContentResult> HtmlContents { get; set; }

			[DataMember (Name = "istop")]
            public List<NewsIntResult> IsTops { get; set; }
		}

        [DataContract]
        internal class NewsStringResult
		{
			[DataMember (Name = "val")]
			public string Val { get; set; }
		}

        [DataContract]
        internal class NewsIntResult
		{
			[DataMember (Name = "val")]
			public int Val { get; set; }
		}

        /// <summary>
        /// Turns the feed's date text into a DateTime while the JSON is being read, so GetNewsDate
        /// never parses text itself.
        /// </summary>
        [DataContract]
        internal class NewsDateResult
		{
			[DataMember (Name = "val")]
			public string Val {
				// Reading Val formats the parsed Date back using the current culture; it does not
				// return the original text.
				get { return this.Date.ToString(); }
				set {				
					// Text that DateTime.TryParse rejects, including null, leaves Date unchanged,
					// so it stays at the default DateTime. Parsing follows the current culture.
					if (DateTime.TryParse(value, out var date))
					{
						this.Date = date;
					}
				}
			}

			/// <summary>
			/// This property has no DataMember and is filled only through the Val setter.
			/// </summary>
			public DateTime Date { get; set; }
		}

        /// <summary>
        /// GetNewsHtmlContentText, GetNewsImage and GetNewsVideo each read the first element of one
        /// of these lists.
        /// </summary>
        [DataContract]
        internal class NewsHtmlContentResult
        {
			[DataMember (Name = "text")]
			public List<NewsStringResult> Texts { get; set; }

            [DataMember (Name = "images")]
            public List<NewsImageResult> Images { get; set; }

            [DataMember (Name = "video")]
            public List<NewsVideoResult> Videos { get; set; }

        }

        [DataContract]
        internal class NewsImageResult
        {
            /// <summary>
            /// The image URL arrives under the key "image"; GetNewsImage copies it into
            /// NewsEntryImage.Url.
            /// </summary>
            [DataMember (Name = "image")]
            public string ImageUrl { get; set; }

            [DataMember (Name = "imagealt")]
            public string ImageAlt { get; set; }

            [DataMember (Name = "imagetitle")]
            public string ImageTitle { get; set; }

            [DataMember (Name = "attr")]
            public NewsImageAttrResult Attr { get; set; }
        }

        [DataContract]
        internal class NewsImageAttrResult
        {
            [DataMember (Name = "caption")]
            public string Caption { get; set; }
        }

        [DataContract]
        internal class NewsVideoResult
        {
            [DataMember (Name = "attr")]
            public NewsVideoAttrResult Attr { get; set; }
        }

        [DataContract]
        internal class NewsVideoAttrResult
        {
            /// <summary>
            /// The "link" value becomes NewsEntryVideo.Url in GetNewsVideo.
            /// </summary>
            [DataMember (Name = "link")]
            public string Link { get; set; }

            [DataMember (Name = "source")]
            public string Source { get; set; }

            /// <summary>
            /// The "picture" value becomes NewsEntryVideo.ImageUrl in GetNewsVideo.
            /// </summary>
            [DataMember (Name = "picture")]
            public string Picture { get; set; }

            [DataMember (Name = "caption")]
            public string Caption { get; set; }

            [DataMember (Name = "description")]
            public string Description { get; set; }
        }

        #endregion
    }
}
