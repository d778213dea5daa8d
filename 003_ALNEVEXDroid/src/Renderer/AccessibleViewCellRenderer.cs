/*
 * Renders AccessibleViewCell as a normal ViewCell, then copies the cell's AccessibilityDescription
 * onto the native view's ContentDescription, which Android screen readers announce.
 */
using Android.Runtime;
using Android.Views;
using ALNEVEX.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(AccessibleViewCell), typeof(ALNEVEX.Droid.Renderer.AccessibleViewCellRenderer))]
namespace ALNEVEX.Droid.Renderer
{
    public class AccessibleViewCellRenderer : ViewCellRenderer
    {
        /// <summary>
        /// The Forms.Platform.Android.ViewCellRenderer constructor takes no parameters; 
        /// it registers with the Xamarin.Forms.Renderers.Registrar at startup.
        /// </summary>
        [Preserve]
        public AccessibleViewCellRenderer() : base()
        {
        }

        protected override global::Android.Views.View GetCellCore(Cell item, global::Android.Views.View convertView, ViewGroup parent, global::Android.Content.Context context)
        {
            // This is a direct cast, so an item of another type throws here, and the later null
            // check catches only a null item.
            var cell = (AccessibleViewCell)item;
            var base_view = base.GetCellCore(item, convertView, parent, context);
            // A null description skips the assignment, so the base view's ContentDescription stays
            // as it was.
            if (base_view != null && cell != null && cell.AccessibilityDescription != null)
                base_view.ContentDescription = cell.AccessibilityDescription;
            return base_view;
        }
    }
}
