using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Passport
{
    /// <summary>
    /// The passport tab: the parks with recorded visits.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        public MainPage()
        {
            InitializeComponent();
        }
    }
}
