using System;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Misc
{
    /// <summary>
    /// Confirms a reservation on the reservation site. Continue closes the popup, then runs the
    /// opener's reservation; the profile action is the opener's alone (it closes the popup).
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlrizoConfirmPopup : PopupPage
    {
        private readonly INavigation navigation;
        private readonly Action onContinue;
        private readonly Action onProfile;

        public AlrizoConfirmPopup(INavigation navigation, Action onContinue, Action onProfile)
        {
            InitializeComponent();
            this.navigation = navigation;
            this.onContinue = onContinue;
            this.onProfile = onProfile;
        }

        async void OnContinue(object sender, EventArgs args)
        {
            await navigation.PopPopupAsync();
            onContinue();
        }

        void OnProfile(object sender, EventArgs args)
        {
            onProfile();
        }

        async void OnClose(object sender, EventArgs args)
        {
            await navigation.PopPopupAsync();
        }
    }
}
