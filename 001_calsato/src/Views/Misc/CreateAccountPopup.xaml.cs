/*
 * A popup with three exits, each closing it: sign in, go on as a visitor, or just close.
 */
using System;
using calsato.Utility;
using calsato.Views.Menu;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Misc
{
    /// <summary>
    /// Asked before a reservation while signed out: sign in, or go on as a visitor.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateAccountPopup : PopupPage
    {
        public CreateAccountPopup()
        {
            InitializeComponent();
        }

        async void OnLogin(object sender, EventArgs args)
        {
            await Navigation.PopPopupAsync();
            // ToggleLogin catches a failed or cancelled sign-in itself and refreshes the menu
            // either way.
            await MenuPage.ToggleLogin();
        }

        async void OnVisitor(object sender, EventArgs args)
        {
            // The flag is set before the popup closes; Login and Close leave it unchanged.
            Settings.AsVisitor = true;
            await Navigation.PopPopupAsync();
        }

        async void OnClose(object sender, EventArgs args)
        {
            await Navigation.PopPopupAsync();
        }
    }
}
