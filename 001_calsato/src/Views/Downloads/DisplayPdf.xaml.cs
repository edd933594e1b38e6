using calsato.Data.ViewModel;
using calsato.Partials;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Downloads
{
    public partial class DisplayPdf : ContentPage
    {
        public DisplayPdf()
        {
            InitializeComponent();

            var screenWidth = DeviceDisplay.MainDisplayInfo.Width;
            // Narrow screens get a shorter banner and 50-unit buttons so the bar still fits. Wider
            // screens keep the values set in XAML.
            if (screenWidth < Mobile.Width(200))
            {
                // shorten the banner message
                NavBar.Message = "BROWSING OFFLINE";
                // restrict the width of the action buttons
                NavBar.Button1Width = 50;
                NavBar.Button2Width = 50;
            }
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // the document of the view model (a plain property, so set here)
            if (BindingContext is DisplayPdfVM vm) Pdf.Uri = vm.Uri;
        }
    }
}
