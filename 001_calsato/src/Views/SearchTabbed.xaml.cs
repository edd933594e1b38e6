using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views
{
    /// <summary>
    /// The search tab: all parks, searchable and filtered.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SearchTabbed : ContentPage
    {
        public SearchTabbed()
        {
            InitializeComponent();
        }
    }
}
