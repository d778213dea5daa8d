/*
 * Pairs a title with a block of HTML text.
 */
namespace ALNEVEX.Core.Services.Duty.Models
{
    public class DutyHtmlContent
    {
        public string Title { get; set; }
        public string Html { get; set; }
    }
}
