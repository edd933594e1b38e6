using System;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Misc
{
    /// <summary>
    /// The reservation profile: the account it is kept with (none for a visitor).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlrizoProfilePopup : PopupPage
    {
        public AlrizoProfilePopup()
        {
            InitializeComponent();
            AccountLabel.Text = App.UserContext?.DisplayableId;
        }

        async void OnClose(object sender, EventArgs args)
        {
            await Navigation.PopPopupAsync();
        }
    }
}
