using System;
using Android.Content;
using Android.Graphics;

namespace ALNEVEX.Droid.Helpers
{
    //Very basic example helper class - we just attempt to load fonts from the assets folder
    //https://github.com/xamarin/Xamarin.Forms/issues/2556
    public static class Utils
    {
        /// <summary>
        /// Never throws: tries the asset "fonts/&lt;name&gt;", then the same relative path as a
        /// file, and finally returns Typeface.Default.
        /// </summary>
        public static Typeface TrySetFont(Context context, string fontName)
        {
            try
            {
                return Typeface.CreateFromAsset(context.Assets, "fonts/" + fontName);
            }
            catch (Exception ex)
            {
                // Failures are only logged to the console.
                Console.WriteLine("not found in assets. Exception: {0}", ex);
                // Now try to find it at the path
                try
                {
                    var path = "fonts/" + fontName;
                    return Typeface.CreateFromFile(path);
                }
                catch (Exception ex_path)
                {
                    Console.WriteLine("not found by file. Exception: {0}", ex_path);
                    return Typeface.Default;
                }
            }
        }
    }
}
