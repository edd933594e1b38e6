using System;
using System.Linq;
using System.Windows.Input;
using calsato.Data;
using calsato.Data.Helpers;
using calsato.Data.Models;
using calsato.Data.ViewModel.Base;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using System.Diagnostics;

namespace calsato.Data.ViewModel
{
    public class CheckedInVM : ViewModelBase
    {
        #region Members

        string TAG { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get; }
        private Parks _park;
        private string _name;
        private bool? _fromPark;

        #endregion

        #region Properties

        public Parks Park { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _park = value; } }
        public string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _name = value; } }
        public bool? FromPark { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _fromPark = value; } }

        public ICommand CloseCommand { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get; }
        public ICommand ShowParkCommand { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get; }

        #endregion

        #region Constructors

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CheckedInVM() : base()
        {
            CloseCommand = new Command(Close);
            ShowParkCommand = new Command(ShowPark);
        }
        #endregion

        #region Commands

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Init()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Refresh()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private async void Close()
        {
            GoBack();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private async void ShowPark()
        {
            System.Diagnostics.Debug.WriteLine("ShowPark");
            // Coming from somewhere other than the park, this navigates to the checked-in page
            // again, marked as coming from the park.
            if (_park != null && _fromPark != true) // return back to park activities
            {
                await Shell.Current.GoToAsync($"{AppResource.RouteCheckedInVM}?{AppResource.LabelShowTitle}={_park.pa_name}&" +
                    $"{AppResource.LabelHideCustomerLabel}=true&{AppResource.LabelFromPark}={true}");
            }
            else if (_park != null && _fromPark == true)
			{
                // When already reached from the park, closing the modal returns there; the
                // returned task is not awaited.
                Application.Current.MainPage.Navigation.PopModalAsync();
			}
            else if (_name != null)
            {
                // The tab position is reset only for a selected park whose code is not "test" in
                // any letter case.
                if (App.Now.SelectedPark != null && App.Now.SelectedPark.pa_parkCode.ToLower() != "test")
                {
                    App.Now.TabsPreviousPosition = 2;
                    App.Now.PreviousPage = null;
                }
                var taps = await App.ResourceDatabase.GetTapsFromParkNameAsync(_name);
                // A campground entry is preferred; otherwise the first match is used. With no
                // matches tap is null and the next line throws.
                var tap = taps.Where(x => x.pa_type == "Campground").FirstOrDefault() ?? taps.FirstOrDefault();

                await Shell.Current.GoToAsync($"{AppResource.RouteParkActivityVM}?{AppResource.LabelShowTitle}=true&{AppResource.LabelTapcode}={tap.pa_taps_code}" +
                    $"&{AppResource.LabelHideCustomerLabel}=true&{AppResource.LabelFromCheckedIn}=true");
            }
        }
        #endregion
    }
}
