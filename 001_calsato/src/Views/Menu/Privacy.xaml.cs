/*
 * Shows GlobalInfo's privacy text wrapped in the shared HTML head and foot templates, and passes
 * each tapped link to Device.OpenUri. The markup loads once in the constructor, and the back
 * handler pops this page.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Privacy : ContentPage
    {
        public Privacy()
        {
            InitializeComponent();
            PopulateBrowser();
        }
        private void Back()
        {
            Navigation.PopAsync();
        }
        private void PopulateBrowser()
        {
            string html = GlobalInfo.HtmlTemplateHead + GlobalInfo.PrivacyHtml + GlobalInfo.HtmlTemplateFoot;
            HtmlWebViewSource htmlSource = new HtmlWebViewSource();
            htmlSource.Html = html;
            HtmlViewer.Source = htmlSource;
        }
        private void WebViewNavigating(object sender, WebNavigatingEventArgs e)
        {
            // new Uri throws if e.Url is not an absolute URI.
            Device.OpenUri(new Uri(e.Url));
        }
        private void OnBackClicked(object sender, EventArgs e)
        {
            Back();
        }
    }
}
