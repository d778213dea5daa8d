/*
 * Renders each icon-and-text list cell on Android with a recycled row layout. New rows are
 * inflated and given a light gradient background, plus a view holder stored as a tag; recycled
 * rows reuse that holder. Text is set at once. The icon bitmap loads asynchronously and is applied
 * on the UI context only if the row still shows the same icon.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using ALNEVEX.Droid.Helpers;
using ALNEVEX.Views;
using Java.Lang;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

[assembly: ExportRenderer(typeof(IconTextItemCell), typeof(ALNEVEX.Droid.Renderer.IconTextItemCellRenderer))]
namespace ALNEVEX.Droid.Renderer
{
    public class IconTextItemCellRenderer : ViewCellRenderer
    {
        private class ViewHolder : Java.Lang.Object
        {
            public ImageView flag { get; set; }

            public TextView country { get; set; }
        }

        private Android.Graphics.Typeface typeface;

        /// <summary>
        /// Read from the application's resources when the renderer is created, so the
        /// "ALNEVEXBlue2" colour must already be defined by then.
        /// </summary>
        private Android.Graphics.Color textColor = ((Xamarin.Forms.Color)Xamarin.Forms.Application.Current.Resources["ALNEVEXBlue2"]).ToAndroid ();

        protected override global::Android.Views.View GetCellCore (Cell item, global::Android.Views.View convertView, ViewGroup parent, Context context)
        {
            var cell = (IconTextItemCell)item;
           
            global::Android.Views.View view = convertView;
            ViewHolder holder;
            if (view == null)
            {
                var activity = context as Activity;
                // Loaded from the assets once and shared by every row this renderer inflates.
                typeface = typeface ?? Android.Graphics.Typeface.CreateFromAsset (activity.Resources.Assets, "fonts/ptserif.ttf");
                // Passing false inflates against the parent's layout parameters without adding the
                // row to it; the list adds the row itself.
                view = activity.LayoutInflater.Inflate (Resource.Layout.IconTextItemLayout, parent, false);
                CustomBackground.setBackground(view, GradientDrawableHelper.getLightGradientDrawable());
                holder = new ViewHolder ();
                holder.country = view.FindViewById<TextView>(Resource.Id.icon_text_item_text);               
                holder.flag = view.FindViewById<ImageView> (Resource.Id.icon_text_item_icon);
                holder.country.SetTextColor (textColor);
                holder.country.Typeface = typeface;
                view.SetTag (Resource.Id.icon_text_item_tag, holder);
            } 
            else
            {
                holder = view.GetTag (Resource.Id.icon_text_item_tag) as ViewHolder;
            }

            holder.country.Text = cell.Text;
            // The flag remembers the icon it shows now, so a load that finishes after the row was
            // recycled for another item leaves it alone.
            holder.flag.SetTag (Resource.Id.icon_text_item_icon, cell.Icon);
            // The tag is set before this check, so an empty icon also makes any load still pending
            // for this row discard its bitmap.
            if (!string.IsNullOrWhiteSpace (cell.Icon)) {
                var icon = cell.Icon;
                // The continuation runs on the caller's synchronization context, which lets it
                // touch the image view.
                ResourceManager.GetBitmapAsync (context.Resources, icon).ContinueWith (t => {
                    var bitmap = t.Result;
                    if (holder.flag.GetTag (Resource.Id.icon_text_item_icon)?.ToString () != icon) {
                        bitmap?.Dispose ();
                    } else if (bitmap != null) {
                        holder.flag.SetImageBitmap (bitmap);
                        bitmap.Dispose ();
                    } else {
                        holder.flag.SetImageBitmap (null);
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext ());
            } else {
                holder.flag.SetImageBitmap (null);
            }
            return view;
        }

    }
}
