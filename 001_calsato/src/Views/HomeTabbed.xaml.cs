using calsato.Controls;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class HomeTabbed : CalsatoTabbedPage
    {
        /// <summary>
        /// InitializeComponent must run first; before it, no element declared in the XAML is
        /// created.
        /// </summary>
        public HomeTabbed()
        {
            InitializeComponent();
        }
    }
}
