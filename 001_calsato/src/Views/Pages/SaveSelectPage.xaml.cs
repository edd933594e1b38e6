using calsato.Data.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Pages
{
    /// <summary>
    /// Choosing parks to save (SaveSelectVM): the parks not yet saved, each with a check box.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SaveSelectPage : ContentPage
    {
        public SaveSelectPage()
        {
            InitializeComponent();
            BindingContext = new SaveSelectVM();
        }
    }
}
