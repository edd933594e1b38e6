/*
 * The search tab loads the parks and initialises its TabListViewModel on its first appearance, and
 * refreshes the list on every appearance.
 */
using calsato.Data.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views
{
    /// <summary>
    /// The search tab: all parks, searchable and filtered.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchTabbed : ContentPage
    {
        private bool initialized;

        public SearchTabbed()
        {
            InitializeComponent();
        }

        public TabListViewModel ViewModel => (TabListViewModel)BindingContext;

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            ViewModel.Navigation = Navigation;
            if (!initialized)
            {
                // Set before the await, so an appearance while the parks are still loading does
                // not start the load and Init a second time.
                initialized = true;
                await DataService.LoadParksAsync();
                ViewModel.Init();
            }
            ViewModel.Refresh();
        }
    }
}
