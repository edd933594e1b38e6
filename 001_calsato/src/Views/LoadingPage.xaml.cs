/*
 * A page that only loads its XAML and hides the navigation bar of an enclosing NavigationPage each
 * time it appears.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views
{
    public partial class LoadingPage : ContentPage
    {
        public LoadingPage()
        {
			InitializeComponent();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnAppearing()
        {
			NavigationPage.SetHasNavigationBar(this, false);            
        }
    }
}
