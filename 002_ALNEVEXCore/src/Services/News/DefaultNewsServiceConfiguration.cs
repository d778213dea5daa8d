/*
 * Supplies fixed development settings: a base address and two numeric ids read through
 * INewsServiceConfiguration.
 */
namespace ALNEVEX.Core.Services.News
{
    public class DefaultNewsServiceConfiguration : INewsServiceConfiguration
    {
        public string BaseAddress => "http://news-dev.example/";

        public int SocialId => 42;

        public int PressId => 41;
    }
}
