/*
 * Page showing one park's name and, when it has one, its alert as HTML. Both are read from the
 * ParkAlertVM binding context. Links in the alert that use the app's webview scheme open in a
 * GeneralWebView. Every navigation also switches Analytics on or off to match the data collection
 * setting.
 */
using Microsoft.AppCenter.Analytics;
using System;
using calsato.Data.ViewModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;
using System.Net.Http;

namespace calsato.Views.Misc
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ParkAlert : ContentPage
    {
        public ParkAlert()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // The binding context must be a ParkAlertVM with a non-null Park, or this
            // throws.
            var vm = (ParkAlertVM)BindingContext;

            // The title is set on every context change. The alert image and web view change only
            // when the alert text is non-empty.
            Title = vm.Park.Name;

            if (!string.IsNullOrEmpty(vm.Park.Alert))
            {
                ImageParkAlert.IsVisible = true;
                // The image is as wide as the main page less 40, so a 400-wide page gives 360.
                ImageParkAlert.WidthRequest = Application.Current.MainPage.Width - 40;

                // The alert text goes into the body as raw HTML, centered in a sans-serif font on
                // a transparent background.
                webView.Source = new HtmlWebViewSource
                {
                    Html = "<HTML><HEAD><style>body{font-family:sans-serif; text-align: center;font-size:1em;background-color:transparent;}</style></HEAD><body style = 'margin-left:auto;margin-right:auto;' >" + vm.Park.Alert + "</body></ HTML > "
                };
            }
        }

        void WebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            // Such links are cancelled in this view and pushed as a new GeneralWebView with the
            // full URL. The Analytics switch below still runs for them.
            if (e.Url.Contains("calsatoexplorer://webview/"))
            {
                e.Cancel = true;
                calsato.Views.Misc.GeneralWebView webPage = new calsato.Views.Misc.GeneralWebView();

                webPage.Url = e.Url;
                Navigation.PushAsync(webPage);
            }

            // "on" enables Analytics, any other non-empty value disables it, and an empty setting
            // enables it.
            if (!string.IsNullOrEmpty(LocalSettings.DataCollectionSetting))
            {
                bool dataCollectionOn = LocalSettings.DataCollectionSetting == "on";
                if (dataCollectionOn)
                {
                    Device.InvokeOnMainThreadAsync(() =>
                    {
                        Analytics.SetEnabledAsync(true);
                    });
                }
                else
                {
                    Device.InvokeOnMainThreadAsync(() =>
                    {
                        Analytics.SetEnabledAsync(false);
                    });
                }
            }
            else
            {
                Device.InvokeOnMainThreadAsync(() =>
                {
                    Analytics.SetEnabledAsync(true);
                });
            }
        }
    }
}
