/*
 * Declares a string-keyed store for Android Typeface objects, with add, remove and lookup
 * operations.
 */
using Android.Graphics;

namespace ALNEVEX.Droid.Helpers
{
    public interface ITypefaceCache
    {
        void StoreTypeface(string key, Typeface typeface);
        void RemoveTypeface(string key);
        Typeface RetrieveTypeface(string key);
    }
}
