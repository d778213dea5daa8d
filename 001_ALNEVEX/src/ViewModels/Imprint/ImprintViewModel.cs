/*
 * Adds nothing to its ViewModel base, so all behaviour comes from there.
 */
using ALNEVEX.Extensions;
using ALNEVEX.Mvvm;
using ALNEVEX;
using XLabs.Ioc;
using ALNEVEX.Resources;

namespace ALNEVEX.ViewModels.Imprint
{
	public class ImprintViewModel : ViewModel
	{
	}
}
