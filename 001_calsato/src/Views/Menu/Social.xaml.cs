/*
 * Menu page of social links. Each tap handler passes one fixed address from GlobalInfo to
 * Device.OpenUri, and the back handler pops the page. OnAppearing hides the Shell navigation bar
 * every time the page appears, so the page's own back control is how the user leaves.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Social : ContentPage
    {
        public Social()
        {
            InitializeComponent();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            Shell.SetNavBarIsVisible(this, false);
        }
        // this is where the event handlers are stored
        private void Back()
        {
            Navigation.PopAsync();
        }
        public void OnFacebookTapped(object sender, EventArgs e)
        {
           // new Uri throws UriFormatException if the GlobalInfo value is not an absolute URI, and
           // nothing here catches it.
           Device.OpenUri(new Uri(GlobalInfo.Facebook));
        }
        public void OnTwitterTapped(object sender, EventArgs e)
        {
           Device.OpenUri(new Uri(GlobalInfo.Twitter));
        }
        public void OnTwitterEsTapped(object sender, EventArgs e)
        {
           // Opens the separate TwitterEs address, not the Twitter one used above.
           Device.OpenUri(new Uri(GlobalInfo.TwitterEs));
        }
        public void OnYoutubeTapped(object sender, EventArgs e)
        {
           Device.OpenUri(new Uri(GlobalInfo.Youtube));
        }
        public void OnFlickrTapped(object sender, EventArgs e)
        {
           Device.OpenUri(new Uri(GlobalInfo.Flickr));
        }
        public void OnInstagramTapped(object sender, EventArgs e)
        {
           Device.OpenUri(new Uri(GlobalInfo.Instagram));
        }
        public void OnPinterestTapped(object sender, EventArgs e)
        {
           Device.OpenUri(new Uri(GlobalInfo.Pinterest));
        }
        /// <summary>
        /// Wired from XAML; with the Shell bar hidden, this is the page's own back control.
        /// </summary>
        private void OnBackClicked(object sender, EventArgs e)
        {
            Back();
        }
    }
}
