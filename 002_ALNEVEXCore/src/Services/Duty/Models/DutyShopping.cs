/*
 * Plain title-and-HTML pair without data-contract attributes.
 */
namespace ALNEVEX.Core.Services.Duty.Models
{
    public class DutyShopping
    {
        public string Title
        {
            get;
            set;
        }

        public string Html
        {
            get;
            set;
        }
    }
}
