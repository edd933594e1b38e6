using calsato.Views.Tabbed;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views
{
    /// <summary>
    /// The home tab: the parks map with the menu.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : NavigationPage
    {
        public MainPage() : base(new TabMap())
        {
            InitializeComponent();
        }
    }
}
