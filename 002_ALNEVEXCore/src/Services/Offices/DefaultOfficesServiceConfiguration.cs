/*
 * Supplies the development base address for the offices configuration interface.
 */
namespace ALNEVEX.Core.Services.Offices
{
    public class DefaultOfficesServiceConfiguration : IOfficesServiceConfiguration
    {
        public string BaseAddress
        {
            get
            {
                return "http://news-dev.example/";
            }
        }
    }
}
