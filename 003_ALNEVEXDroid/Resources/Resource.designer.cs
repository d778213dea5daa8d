// The Resource class for the files in Resources/, kept by hand to the ids aapt gives them.
namespace ALNEVEX.Droid
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public const int icon = 2131165184;
        }

        public partial class Id
        {
            public const int alnevex_news_content = 2131230720;
            public const int alnevex_news_date = 2131230721;
            public const int alnevex_news_icon = 2131230722;
            public const int alnevex_news_loading = 2131230723;
            public const int alnevex_news_more = 2131230724;
            public const int alnevex_news_more_icon = 2131230725;
            public const int alnevex_news_more_text = 2131230726;
            public const int alnevex_news_root = 2131230727;
            public const int alnevex_news_title = 2131230728;
            public const int icon_text_item_tag = 2131230778;
            public const int icon_text_item_icon = 2131230779;
            public const int icon_text_item_text = 2131230780;
        }

        public partial class Layout
        {
            public const int NewsItemLayout = 2131427358;
            public const int IconTextItemLayout = 2131427359;
        }

        public partial class Style
        {
            public const int AlnevexTheme = 2131492864;
        }
    }
}
