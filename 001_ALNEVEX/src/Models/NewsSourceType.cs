/*
 * News source kinds Social, Press and None, valued 0 to 2 in order.
 */
namespace ALNEVEX.Models
{
    public enum NewsSourceType
    {
        Social,
        Press,
        None,
    }
}
