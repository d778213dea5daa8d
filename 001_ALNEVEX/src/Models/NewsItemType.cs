/*
 * Three news item kinds with implicit values 0, 1 and 2.
 */
namespace ALNEVEX.Models
{
    public enum NewsItemType
    {
        News,
        More,
        Loading,
    }
}
