using Plugin.Messaging;
using calsato.Data.Models;
using calsato.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Views.Menu
{
    public partial class Email : ContentPage
    {
        public Email()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
        }

        protected override void OnBindingContextChanged()
        {
            // The subject is regenerated on every binding context change.
            _subject.Text = AppUtils.AddTheNumbersUp();
        }
    }
}
