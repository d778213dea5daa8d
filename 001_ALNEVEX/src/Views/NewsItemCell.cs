/*
 * Declares each value a news row carries as a bindable property with a wrapper that reads and
 * writes through GetValue and SetValue. Values set by a binding and values set in code therefore
 * go to the same store and raise the same change notifications.
 */
using Xamarin.Forms;

namespace ALNEVEX.Views
{
    /// <summary>
    /// A news row: an entry, the loading row or the "more" row. Like IconTextItemCell it builds no
    /// Forms view on Android; NewsItemRenderer draws it from these values.
    /// </summary>
    public class NewsItemCell : ViewCell
    {
        /// <summary>
        /// The three kind flags are separate properties that all start as false. A cell whose
        /// bindings set none of them is of none of the three kinds, and setting one flag does not
        /// clear the others.
        /// </summary>
        public static readonly BindableProperty IsLoadingItemProperty = BindableProperty.Create("IsLoadingItem", typeof(bool), typeof(NewsItemCell), false);

        public static readonly BindableProperty IsMoreItemProperty = BindableProperty.Create("IsMoreItem", typeof(bool), typeof(NewsItemCell), false);

        public static readonly BindableProperty IsNewsItemProperty = BindableProperty.Create("IsNewsItem", typeof(bool), typeof(NewsItemCell), false);

        public static readonly BindableProperty TitelProperty = BindableProperty.Create("Titel", typeof(string), typeof(NewsItemCell), string.Empty);

        /// <summary>
        /// Icon starts as null, while Titel and FormattedDate start as an empty string, so code
        /// that reads an unset Icon must be ready for null.
        /// </summary>
        public static readonly BindableProperty IconProperty = BindableProperty.Create("Icon", typeof(string), typeof(NewsItemCell), null);

        public static readonly BindableProperty FormattedDateProperty = BindableProperty.Create("FormattedDate", typeof(string), typeof(NewsItemCell), string.Empty);

        public bool IsLoadingItem
        {
            get { return (bool)GetValue(IsLoadingItemProperty); }
            set { SetValue(IsLoadingItemProperty, value); }
        }

        public bool IsMoreItem
        {
            get { return (bool)GetValue(IsMoreItemProperty); }
            set { SetValue(IsMoreItemProperty, value); }
        }

        public bool IsNewsItem
        {
            get { return (bool)GetValue(IsNewsItemProperty); }
            set { SetValue(IsNewsItemProperty, value); }
        }

        public string Titel
        {
            get { return (string)GetValue(TitelProperty); }
            set { SetValue(TitelProperty, value); }
        }

        public string Icon
        {
            get { return (string)GetValue(IconProperty); }
            set { SetValue(IconProperty, value); }
        }

        public string FormattedDate
        {
            get { return (string)GetValue(FormattedDateProperty); }
            set { SetValue(FormattedDateProperty, value); }
        }
    }
}
