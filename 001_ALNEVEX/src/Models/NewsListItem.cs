/*
 * A row in the news list that is either a real news entry, a "more" entry or a loading
 * placeholder, as set by NewsItemType; the Is... flags let bindings pick a template for each kind.
 * Content, media, date and an optional action are plain settable properties.
 */
using System;
using System.Globalization;
using ALNEVEX.Core.Services.News.Models;

namespace ALNEVEX.Models
{
    public class NewsListItem
    {
        public int Id
        {
            get;
            set;
        }

        public String Title
        {
            get;
            set;
        }

        public String Icon
        {
            get;
            set;
        }

        public String HtmlContent
        {
            get;
            set;
        }

        public String SourceUrl
        {
            get;
            set;
        }

        public DateTime Date
        {
            get;
            set;
        }

        public string FormattedDate
        {
            get
            {
                // Short date pattern in the device's current culture, for display.
                return Date.ToString("d");
            }
        }

        public string AccessibleFormattedDate
        {
            get
            {
                // The same short date pattern in the invariant culture, in MM/dd/yyyy form, so the
                // text does not vary with the device's culture.
                return Date.ToString("d", CultureInfo.InvariantCulture);
            }
        }
        
        public NewsEntryImage Image
        {
            get;
            set;
        }

        public NewsEntryVideo Video
        {
            get;
            set;
        }

        public Boolean IsPinned
        {
            get;
            set;
        }

        public System.Action CustomAction
        {
            get;
            set;
        }
        
        public NewsItemType NewsItemType
        {
            get;
            set;
        }

        public NewsSourceType NewsSourceType { get; set; }

        public Boolean IsNewsItem { get { return this.NewsItemType == NewsItemType.News; } }
        public Boolean IsMoreItem { get { return this.NewsItemType == NewsItemType.More; } }
        public Boolean IsLoadingItem { get { return this.NewsItemType == NewsItemType.Loading; } }

        public NewsListItem()
        {
            // A new item has no source type until a caller assigns one.
            NewsSourceType = NewsSourceType.None;
        }
    }
}
