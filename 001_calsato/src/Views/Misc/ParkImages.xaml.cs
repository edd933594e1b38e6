using Acr.UserDialogs;
using calsato.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Views.Misc
{
    public partial class ParkImages : ContentPage
    {
        public ParkImages()
        {
            InitializeComponent();
        }

        // When the page is displayed without a connection,
        // tell the user the images cannot be loaded
        protected override void OnAppearing()
        {
            // Only the user is warned; the page still opens without a connection.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                UserDialogs.Instance.Alert("Please try again when you have internet connectivity.",
                    "There is no Internet connection.", "Ok");
            }
        }

        protected override void OnBindingContextChanged()
        {
            // Any binding context set from outside is replaced by the global park image list,
            // which the page's content then gets.
            BindingContext = AppParts.ParkImages;
            base.OnBindingContextChanged();
        }
    }
}
