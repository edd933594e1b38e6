/*
 * Shows a modal page bound to itself. It loads no data, its OnAppearing does nothing, and Back
 * pops it off the modal stack.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.CommunityToolkit.Extensions;
using calsato.Utilities;
using calsato.Data.Models;
using System.Net.Http;

namespace calsato.Views.Menu
{
    public partial class Donate : ContentPage
    {
        public Donate()
        {
            InitializeComponent();
            BindingContext = this;
        }

        protected override void OnAppearing()
        {
        }

        private void Back()
        {
            Navigation.PopModalAsync();
        }
    }
}
