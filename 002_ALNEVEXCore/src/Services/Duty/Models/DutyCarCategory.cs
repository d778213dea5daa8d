/*
 * Holds one category node with a name, icon, HTML content and nested subcategories, so categories
 * can form a tree.
 */
namespace ALNEVEX.Core.Services.Duty.Models
{
    public class DutyCarCategory
    {
        public string CategoryName { get; set; }
        public string CategoryIcon { get; set; }
        public DutyHtmlContent Content { get; set; }
        public DutyCarCategory[] SubCategories { get; set; }
    }
}
