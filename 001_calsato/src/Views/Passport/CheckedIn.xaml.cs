using calsato.Data.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Passport
{
    /// <summary>
    /// The check-in's result (CheckedInVM): the park checked in to.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckedIn : ContentPage
    {
        public CheckedIn(CheckedInVM viewModel)
        {
            InitializeComponent();
            BindingContext = viewModel;
        }
    }
}
