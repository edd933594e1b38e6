using calsato.Data.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Saved
{
    /// <summary>
    /// The saved tab: the parks the user saved (SavedHomeVM).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyParksMainPage : ContentPage
    {
        /// <summary>
        /// The page's view model; choosing parks to save refreshes it once they are saved.
        /// </summary>
        public readonly SavedHomeVM viewModel;

        public MyParksMainPage()
        {
            InitializeComponent();
            BindingContext = viewModel = new SavedHomeVM();
        }

        /// <summary>
        /// The list is read again each time the page is shown, so parks saved elsewhere (a park's
        /// detail) are listed too.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            viewModel.Refresh();
        }
    }
}
