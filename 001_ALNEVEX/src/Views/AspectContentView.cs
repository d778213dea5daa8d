/*
 * Content view whose measured height is its width times AspectRatio; the height constraint is
 * ignored.
 */
using Xamarin.Forms;

namespace ALNEVEX.Views
{
    public class AspectContentView : ContentView
    {
        public static readonly BindableProperty AspectRatioProperty = BindableProperty.Create ("AspectRatio", typeof(double), typeof(AspectContentView), 0.0);

        public double AspectRatio
        {
            get { return (double)GetValue(AspectRatioProperty); }
            set { SetValue(AspectRatioProperty, value); }
        }

        /// <summary>
        /// When the width is unbounded, the width from the base measurement is used instead. For
        /// example, width 300 and AspectRatio 0.5 request 300 by 150, and the default 0.0 requests
        /// zero height.
        /// </summary>
        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            Size sizeResult;
            if (double.IsPositiveInfinity(widthConstraint))
            {
                var baseRequest = base.OnMeasure(widthConstraint, heightConstraint).Request;
                sizeResult = new Size(baseRequest.Width, baseRequest.Width * AspectRatio);
            }
            else
            {
                sizeResult = new Size(widthConstraint, widthConstraint * AspectRatio);
            }

            return new SizeRequest(sizeResult);
        }
    }
}
