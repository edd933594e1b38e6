using calsato.Data.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Pages
{
    /// <summary>
    /// A park's reservation (ReservationVM): the reservation site at the park's permit.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReservationPage : ContentPage
    {
        public ReservationPage(ReservationVM reservation)
        {
            InitializeComponent();
            BindingContext = reservation;
        }
    }
}
