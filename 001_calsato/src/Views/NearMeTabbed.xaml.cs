using calsato.Data.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views
{
    /// <summary>
    /// The near-me tab: the parks nearest the device.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NearMeTabbed : ContentPage
    {
        private bool initialized;

        public NearMeTabbed()
        {
            InitializeComponent();
        }

        public TabListViewModel ViewModel => (TabListViewModel)BindingContext;

        /// <summary>
        /// The first time, the parks near the device are looked up.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            ViewModel.Navigation = Navigation;
            if (!initialized)
            {
                initialized = true;
                await DataService.LoadParksAsync();
                ViewModel.Refresh();
                ViewModel.NearMeCommand.Execute(ViewModel);
            }
        }
    }
}
