using calsato.Data.Models.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views
{
    /// <summary>
    /// The home tab: the hamburger menu (MenuHome, with the info pages of the menu data file) over
    /// the parks map, the detail the menu opens its pages in.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : FlyoutPage
    {
        public MainPage()
        {
            App.MenuSections = MenuSectionJson.ReadMenu();
            InitializeComponent();
            App.FlyoutPage = this;
        }
    }
}
