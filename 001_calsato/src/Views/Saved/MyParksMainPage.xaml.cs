using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Saved
{
    /// <summary>
    /// The saved tab: the parks the user saved.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MyParksMainPage : ContentPage
    {
        public MyParksMainPage()
        {
            InitializeComponent();
        }
    }
}
