using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

using calsato.Controls;
using calsato.Data.Models;
using calsato.Data.ViewModel;
using calsato.Data.ViewModel.Base;

using Xamarin.Forms;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Tabbed
{
    /// <summary>
    /// The parks map (MapPage): a pin per park of TabMapViewModel's Locations, the park count, the
    /// filter and near-me buttons. A pin's info opens the park's detail.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TabMap : ContentPage
    {
        /// <summary>
        /// The map page made last; the app has one.
        /// </summary>
        private static TabMap current;

        private bool initialized;

        public TabMap()
        {
            InitializeComponent();
            current = this;
            ViewModel.PropertyChanged += OnViewModelPropertyChanged;
        }

        public TabMapViewModel ViewModel => (TabMapViewModel)BindingContext;

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            ViewModel.Navigation = Navigation;
            if (!initialized)
            {
                initialized = true;
                await DataService.LoadParksAsync();
                ViewModel.Init();
            }
            ViewModel.Refresh();
            ViewModel.ReloadMap();
        }

        /// <summary>
        /// A pin per location; CalsatoPins is not bindable, so it follows Locations here.
        /// </summary>
        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(TabMapViewModel.Locations))
            {
                return;
            }
            var pins = ViewModel.Locations.Select(l => new CalsatoPin
            {
                Label = l.Description,
                Address = l.Address,
                Position = l.Position,
                ParkName = l.Description,
                IsClosed = l.IsClosed,
                State = l.State
            }).ToList();
            pins.ForEach(p => p.InfoWindowClicked += OnPinInfoClicked);
            ParksMap.CalsatoPins = pins;
            if (pins.Count > 0)
            {
                // the region around all the pins
                var latitudes = pins.Select(p => p.Position.Latitude).ToList();
                var longitudes = pins.Select(p => p.Position.Longitude).ToList();
                ParksMap.MoveToRegion(new MapSpan(new Position((latitudes.Min() + latitudes.Max()) / 2, (longitudes.Min() + longitudes.Max()) / 2),
                    latitudes.Max() - latitudes.Min() + 0.5, longitudes.Max() - longitudes.Min() + 0.5));
            }
        }

        private async void OnPinInfoClicked(object sender, PinClickedEventArgs e)
        {
            var name = ((CalsatoPin)sender).ParkName;
            await GotoDetail(DataService.Parks.First(p => p.Name == name));
        }

        /// <summary>
        /// Opens the park's detail (ParkDetail) in the shown tab.
        /// </summary>
        public static Task GotoDetail(Parks park)
        {
            return ViewModelLocator.Main.Navigation.PushAsync(new ParkDetail(new ParkDetailViewModel(park)));
        }

        /// <summary>
        /// Shows the map (route "//MapPage"): closes the pages over it and selects its tab.
        /// </summary>
        public static async Task ShowAsync()
        {
            var navigation = Application.Current.MainPage.Navigation;
            while (navigation.ModalStack.Count > 0)
            {
                await navigation.PopModalAsync();
            }
            Page page = current;
            while (page.Parent is Page parent && !(parent is MultiPage<Page>))
            {
                page = parent;
            }
            if (page.Parent is MultiPage<Page> tabs)
            {
                tabs.CurrentPage = page;
            }
            await current.Navigation.PopToRootAsync();
        }
    }
}
