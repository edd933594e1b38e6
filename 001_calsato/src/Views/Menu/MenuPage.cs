using System;
using System.Threading.Tasks;
using calsato.Data.ViewModel;
using calsato.Services;
using calsato.Utility;

namespace calsato.Views.Menu
{
    /// <summary>
    /// The menu's sign-in state: signing in and out through the B2C sign-in service, and showing
    /// the menu items for the current state.
    /// </summary>
    public static class MenuPage
    {
        private static string TAG => nameof(MenuPage);

        /// <summary>
        /// Signs in (the B2C sign-in page) and keeps the account as the selected one; a failed or
        /// cancelled sign-in leaves the app signed out. The menu shows the new state when done.
        /// </summary>
        public static async Task ToggleLogin()
        {
            try
            {
                var userContext = await B2CAuthenticationService.Instance.AcquireTokenInteractiveAsync();
                App.Repo.SetUserContext(userContext);
            }
            catch (Exception ex)
            {
                Logger.Error(TAG, "Sign-in failed: {0}", ex.Message);
                B2CAuthenticationService.Instance.HandleException(ex);
            }
            showMenuItems();
        }

        /// <summary>
        /// Signs out of the B2C sign-in service and, when that succeeds, forgets the selected account.
        /// </summary>
        public static async Task ToggleLogout()
        {
            var userContext = await B2CAuthenticationService.Instance.SignOutAsync();
            if (userContext.Error == null)
                App.IsLoggedIn = false;
            else
                Logger.Error(TAG, "Sign-out failed: {0}", userContext.Error.Message);
            showMenuItems();
        }

        /// <summary>
        /// Shows the menu (the main tab's flyout) with the items for the current sign-in state.
        /// </summary>
        public static void showMenuItems()
        {
            var menu = App.FlyoutPage?.Flyout as MenuHome;
            if (!(menu?.BindingContext is MenuHomeVM vm)) return;
            vm.MenuHome = menu;
            vm.Navigation = menu.Navigation;
            vm.Init();
            vm.Refresh();
        }
    }
}
