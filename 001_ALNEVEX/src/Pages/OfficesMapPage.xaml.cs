/*
 * Displays one office on a map page by centering the map on the bound office view model's
 * coordinates within half a mile and adding a labelled pin there.
 */
using System;
using ALNEVEX.Extensions;
using ALNEVEX.ViewModels.Offices;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Page = Xamarin.Forms.Page;

namespace ALNEVEX.Pages
{
    public partial class OfficesMapPage : ContentPage
    {
        public OfficesMapPage()
        {
            InitializeComponent();
            // Keeps page content inside the iOS safe area.
            On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
            this.ClearBackButtonTitle();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            this.TrackPage(null);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Any other binding context, including null, leaves the map as it is; each match adds
            // one more pin to those already on the map.
            if (BindingContext is OfficesMapViewModel vm)
            {
                OfficeMap.MoveToRegion(
                    MapSpan.FromCenterAndRadius(new Position(vm.Lat, vm.Long), Distance.FromMiles(0.5)));
                var position = new Position(vm.Lat, vm.Long);
                var pin = new Pin
                {
                    Type = PinType.Place,
                    Position = position,
                    Label = vm.Name,
                    Address = vm.Street + ", " + vm.ZipCity
                };
                OfficeMap.Pins.Add(pin);
            }
        }
    }
}
