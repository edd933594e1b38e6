/*
 * Popup offering to clear or keep the park filters; each handler closes the popup, and only
 * ClearFilters also broadcasts "FilterClearParks" with App.Current as the sender.
 */
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Misc
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterAlertPopup : PopupPage
    {
        public FilterAlertPopup()
        {
            InitializeComponent();
        }

        void ClearFilters(object sender, EventArgs args)
        {
            // The close is not awaited, so the message below goes out while the popup may still be
            // closing.
            Navigation.PopPopupAsync();

            MessagingCenter.Send(App.Current, "FilterClearParks");
        }

        void ContinueFilters(object sender, EventArgs args)
        {
            Navigation.PopPopupAsync();
        }

        void OnClose(object sender, EventArgs args)
        {
            Navigation.PopPopupAsync();
        }
    }
}
