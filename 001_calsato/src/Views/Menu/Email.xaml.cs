/*
 * Email page bound to a new EmailVM. Each time the binding context changes, the _subject field is
 * set to the text returned by AppUtils.AddTheNumbersUp.
 */
using Plugin.Messaging;
using calsato.Data.Models;
using calsato.Data.ViewModel;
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
            BindingContext = new EmailVM();
        }

        protected override void OnAppearing()
        {
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            _subject.Text = AppUtils.AddTheNumbersUp();
        }
    }
}
