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
        public NearMeTabbed()
        {
            InitializeComponent();
        }
    }
}
