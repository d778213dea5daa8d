/*
 * An overview tile with a title, an icon and a factory that builds its page only when invoked.
 */
using System;
using Xamarin.Forms;

namespace ALNEVEX.Models
{
    public class OverviewItem
    {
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

        public Func<Page> CreatePage
        {
            get;
            set;
        }
    }
}
