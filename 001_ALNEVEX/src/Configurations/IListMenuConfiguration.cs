/*
 * Contract for list menus: a MenuItems array and an asynchronous item fetch.
 */
using ALNEVEX.Models;
using System.Threading.Tasks;

namespace ALNEVEX.Configurations
{
    public interface IListMenuConfiguration
    {
        ALNEVEX.Models.MenuItem[] MenuItems { get; }

        Task<MenuItem[]> TaskMenuItems();
    }
}
