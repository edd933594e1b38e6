/*
 * Shows GlobalInfo's regulations markup in a web view, passes each tapped link to Device.OpenUri,
 * and pops the page on back.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RulesRegulations : ContentPage
    {
        public RulesRegulations()
        {
            InitializeComponent();
            PopulateHtml();
        }
        /// <summary>
        /// Write-only setter that replaces the web view's content. PopulateHtml goes through it,
        /// and so can any holder of the page.
        /// </summary>
        public HtmlWebViewSource Html { set {
                HtmlViewer.Source = value;
            } 
        }
        private void PopulateHtml()
        {
            HtmlWebViewSource htmlSource = new HtmlWebViewSource();
            // Unlike Privacy, this markup is used as is, without the shared head and foot
            // templates.
            htmlSource.Html = GlobalInfo.RegulationsHtml;
            Html = htmlSource;
        }
        private void Back()
        {
            Navigation.PopAsync();
        }
        private void WebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            Device.OpenUri(new Uri(e.Url));
        }
        private void OnBackClicked(object sender, EventArgs e)
        {
            Back();
        }
    }
}
