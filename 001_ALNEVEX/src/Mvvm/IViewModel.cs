/*
 * View model contract: a settable ViewModelNavigation and a settable IsBusy flag.
 */
namespace ALNEVEX.Mvvm
{
    public interface IViewModel
    {
        // Properties
        ViewModelNavigation Navigation
        {
            get;
            set;
        }

        bool IsBusy
        {
            get;
            set;
        }
    }
}
