/*
 * Creates a page for a view model type, wrapping the typed initializer in an untyped callback that
 * casts both arguments, or passing null when none is given.
 */
using ALNEVEX.ValueConverters;
using ALNEVEX.ViewModels.Calculators;
using ALNEVEX.Views;
using System;
using Xamarin.Forms;
using ALNEVEX.Mvvm;
using ALNEVEX.ViewModels;
using ALNEVEX.Resources.Localization;

namespace ALNEVEX.Extensions
{
    public static class ViewFactoryExtensions
    {
		public static Page CreatePage<TViewModel>(Action<TViewModel, Page> initializer = null)
			=> (Page)ViewFactory.CreatePage(typeof(TViewModel), initializer == null ? null : new Action<object, object>((model, page) => initializer((TViewModel)model, (Page)page)));
	}
}
