/*
 * Draws each NewsItemCell as a native row inflated from NewsItemLayout. The cell's IsNewsItem,
 * IsLoadingItem and IsMoreItem flags toggle three sub-containers of that layout. Child views are
 * looked up once per inflate and kept in a tagged holder for recycled rows. Icons load
 * asynchronously, and a tag check drops results for rows that were rebound in the meantime.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using ALNEVEX.Droid.Helpers;
using ALNEVEX.Views;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(NewsItemCell), typeof(ALNEVEX.Droid.Renderer.NewsItemRenderer))]
namespace ALNEVEX.Droid.Renderer
{
    public class NewsItemRenderer : ViewCellRenderer
    {
        /// <summary>
        /// Caches a row's child views, and extends Java.Lang.Object so that SetTag can store it on
        /// the native view.
        /// </summary>
        private class ViewHolder : Java.Lang.Object
        {
            public TextView date { get; set; }
            public TextView title { get; set; }
            public ImageView icon { get; set; }
            public TextView more { get; set; }
            public ImageView moreIcon { get; set; }

            public ViewGroup moreContainer { get; set; }
            public ViewGroup content { get; set; }
            public ViewGroup loading { get; set; }
            public ViewGroup root { get; set; }
        }

        /// <summary>
        /// Loaded from assets on the first inflate and then reused for every later row this
        /// renderer inflates.
        /// </summary>
        private Typeface ptserif;
        private Typeface opensans;

        /// <summary>
        /// Read from the Forms resources when the renderer is constructed, so the keys must already
        /// exist then or the cast throws.
        /// </summary>
        private Android.Graphics.Color textColorGrey = ((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["ALNEVEXNewsDateGray"]).ToAndroid();
        private Android.Graphics.Color textColorBlue = ((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["ALNEVEXNewsMoreBlue"]).ToAndroid();

        protected override global::Android.Views.View GetCellCore(Cell item, global::Android.Views.View convertView, ViewGroup parent, global::Android.Content.Context context)
        {
            var cell = (NewsItemCell)item;

            var cellView = convertView;
            var activity = context as global::Android.App.Activity;


            ViewHolder holder;

            // Only a FrameLayout convertView is reused, and a null or differently typed one is
            // replaced by a fresh inflate of NewsItemLayout.
            if (cellView == null || cellView.GetType() != typeof(global::Android.Widget.FrameLayout))
            {
                cellView = activity.LayoutInflater.Inflate(Resource.Layout.NewsItemLayout, parent, false);

                ptserif = ptserif ?? Typeface.CreateFromAsset(context.Resources.Assets, "fonts/ptserif.ttf");
                opensans = opensans ?? Typeface.CreateFromAsset(context.Resources.Assets, "fonts/opensans.ttf");

                holder = new ViewHolder();

                holder.root = cellView.FindViewById<ViewGroup>(Resource.Id.alnevex_news_root);
                holder.content = cellView.FindViewById<ViewGroup>(Resource.Id.alnevex_news_content);
                holder.loading = cellView.FindViewById<ViewGroup>(Resource.Id.alnevex_news_loading);
                holder.moreContainer = cellView.FindViewById<ViewGroup>(Resource.Id.alnevex_news_more);

                holder.date = cellView.FindViewById<TextView>(Resource.Id.alnevex_news_date);
                holder.date.Typeface = opensans;
                holder.date.SetTextColor(textColorGrey);
                holder.title = cellView.FindViewById<TextView>(Resource.Id.alnevex_news_title);
                holder.title.Typeface = ptserif;
                holder.icon = cellView.FindViewById<ImageView>(Resource.Id.alnevex_news_icon);

                holder.more = cellView.FindViewById<TextView>(Resource.Id.alnevex_news_more_text);
                holder.more.Typeface = opensans;
                holder.more.SetTextColor(textColorBlue);
                holder.moreIcon = cellView.FindViewById<ImageView>(Resource.Id.alnevex_news_more_icon);

                // The holder is stored under the content view's id as the tag key, and the else
                // branch reads it back with that key.
                cellView.SetTag(Resource.Id.alnevex_news_content, holder);
            }
            else
            {
                holder = cellView.GetTag(Resource.Id.alnevex_news_content) as ViewHolder;
            }

            CustomBackground.setBackground(holder.root, GradientDrawableHelper.getLightGradientDrawable());

            // All three containers are set on every bind, so a recycled row drops the previous
            // item's visibility state.
            holder.content.Visibility = cell.IsNewsItem ? ViewStates.Visible : ViewStates.Gone;
            holder.loading.Visibility = cell.IsLoadingItem ? ViewStates.Visible : ViewStates.Gone;
            holder.moreContainer.Visibility = cell.IsMoreItem ? ViewStates.Visible : ViewStates.Gone;

            holder.title.Text = cell.Titel;
            // Titel fills both the news title and the more-link text, and only the text in the
            // visible container is seen.
            holder.more.Text = cell.Titel;
            holder.date.Text = cell.FormattedDate;

            // A more item puts its icon beside the link, other rows use the news icon, and the
            // unused image view is left untouched.
            if (cell.IsMoreItem)
            {
                addIcon(activity, holder.moreIcon, cell.Icon);
            }
            else
            {
                addIcon(activity, holder.icon, cell.Icon);
            }

            return cellView;
        }

        void addIcon(Android.Content.Context c, ImageView view, string image)
        {
            // The view remembers the image it shows now, so a load that finishes after the row was
            // recycled for another item leaves it alone.
            view.SetTag(Resource.Id.alnevex_news_icon, image);
            if (!string.IsNullOrWhiteSpace(image))
            {
                // The continuation runs on the captured synchronization context, so the view is
                // updated on the thread that called GetCellCore.
                ResourceManager.GetBitmapAsync(c.Resources, image).ContinueWith((t) =>
                {
                    var bitmap = t.Result;
                    // For example, a row bound to "a.png" is recycled and rebound to "b.png"
                    // before the first load finishes. The tag now reads "b.png", so the "a.png"
                    // bitmap is disposed unused.
                    if (view.GetTag(Resource.Id.alnevex_news_icon)?.ToString() != image)
                    {
                        bitmap?.Dispose();
                    }
                    else if (bitmap != null)
                    {
                        view.SetImageBitmap(bitmap);
                        view.Visibility = ViewStates.Visible;
                        bitmap.Dispose();
                    }
                    else
                    {
                        view.SetImageBitmap(null);
                        view.Visibility = ViewStates.Gone;
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            else
            {
                // A blank name clears and hides the view at once, so a recycled row never keeps a
                // previous icon.
                view.SetImageBitmap(null);
                view.Visibility = ViewStates.Gone;
            }
        }
    }
}
