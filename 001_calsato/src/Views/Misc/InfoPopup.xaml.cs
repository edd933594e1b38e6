/*
 * Popup that shows the text given through the write-only Message property and closes itself when
 * OnClose is raised.
 */
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Misc
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InfoPopup : PopupPage
    {
        public InfoPopup()
        {
            InitializeComponent();
        }

        void OnClose(object sender, EventArgs args)
        {
            Navigation.PopPopupAsync();
        }

        public string Message { set { lblMessage.Text = value; } }
    }
}
