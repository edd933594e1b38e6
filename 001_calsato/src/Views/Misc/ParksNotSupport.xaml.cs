using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Misc
{
    /// <summary>
    /// Says that the chosen place on the map has no page in the app.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ParksNotSupport : ContentPage
    {
        public ParksNotSupport()
        {
            InitializeComponent();
        }
    }
}
