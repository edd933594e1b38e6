using calsato.Controls;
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

        /// <summary>
        /// The home with these pages as its tabs, in order.
        /// </summary>
        public HomeTabbed(Page[] pages) : this()
        {
            foreach (var page in pages)
            {
                Children.Add(page);
            }
        }
    }
}
