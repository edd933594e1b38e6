/*
 * Drives the app's side menu. Refresh builds two collections: a fixed list of Xamarin.Forms menu
 * items, and menu sections made of Site Tools followed by the sections in App.MenuSections.
 * ItemClickedCommand serves both kinds of item. It tells them apart by cast, then matches the
 * label or text to open a popup, a page or the browser, or to sign out. Init copies the login
 * state and account name from App. Navigation must be set before any click that pushes a modal
 * page.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Acr.UserDialogs;
using calsato.Data.Models.Generic;
using calsato.Data.ViewModel.Base;
using calsato.Services;
using calsato.Utility;
using calsato.Views.Login;
using calsato.Views.Menu;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using MenuItemCustom = calsato.Data.Models.Generic.MenuItem;

namespace calsato.Data.ViewModel
{
    public class MenuHomeVM : ViewModelBase
    {
        /// <summary>
        /// Used both as the item text and in the click match, so changing it here keeps the two in
        /// step.
        /// </summary>
        private static readonly string SHARE_APP = "Share calsato";

        private string TAG => this.GetTag();

        public MenuHome MenuHome { get; set; }

        private INavigation _navigation;
        public INavigation Navigation
        {
            get => _navigation;
            set => SetProperty(ref _navigation, value);
        }

        private ObservableCollection<MenuSection> _menuSections;
        public ObservableCollection<MenuSection> MenuSections
        {
            get => _menuSections;
            set => SetProperty(ref _menuSections, value);
        }

        public ObservableCollection<Xamarin.Forms.MenuItem> MenuItems { get; set; }

        private bool _isLoggedIn;
        public bool IsLoggedIn
        {
            get => _isLoggedIn;
            set => SetProperty(ref _isLoggedIn, value);
        }

        private string _userName;
        /// <summary>
        /// The signed-in account's name, shown above the menu.
        /// </summary>
        public string UserName
        {
            get => _userName;
            set => SetProperty(ref _userName, value);
        }

        public ICommand ItemClickedCommand { get; private set; }

        #region -------------- Constructor -----------------
        public MenuHomeVM() { ItemClickedCommand = new Command(OnItemClicked); }
        #endregion

        #region -------------- Methods -----------------
        public void Init()
        {
            IsLoggedIn = App.IsLoggedIn;
            // Null when no user context exists.
            UserName = App.UserContext?.DisplayableId;

        }

        /// <summary>
        /// Builds new collections on each call, the site tools followed by the info sections of
        /// App.MenuSections; both lists raise a change notice.
        /// </summary>
        public void Refresh()
        {
            MenuItems = new ObservableCollection<Xamarin.Forms.MenuItem>();
            MenuItems.Add(new Xamarin.Forms.MenuItem { Text = "My Profile" });
            MenuItems.Add(new Xamarin.Forms.MenuItem { Text = "Test Offline State" });
            MenuItems.Add(new Xamarin.Forms.MenuItem { Text = "Test Duplicate Profile Activate" });
            MenuItems.Add(new Xamarin.Forms.MenuItem { Text = "Test Delete On Stack" });
            MenuItems.Add(new Xamarin.Forms.MenuItem { Text = "Test Delete Without Stack" });
            MenuItems.Add(new Xamarin.Forms.MenuItem { Text = SHARE_APP });
            MenuItems.Add(new Xamarin.Forms.MenuItem { Text = "Update Application" });
            MenuItems.Add(new Xamarin.Forms.MenuItem { Text = "About calsato" });
            // MenuItems has no SetProperty setter, so the change is announced by hand for the new
            // collection to reach the view.
            OnPropertyChanged(nameof(MenuItems));

            MenuSections = new ObservableCollection<MenuSection>();
            var section = new MenuSection { Section = "Site Tools" };
            section.Add(new MenuItemCustom { Label = "Login/Signup" });
            section.Add(new MenuItemCustom { Label = "Account Settings" });

            MenuSections.Add(section);
            // A null App.MenuSections leaves only the Site Tools section.
            foreach (var infoSection in App.MenuSections ?? new List<MenuSection>())
                MenuSections.Add(infoSection);
        }

        async void OnItemClicked(object obj)
        {
            try
            {
                Xamarin.Forms.MenuItem item = obj as Xamarin.Forms.MenuItem;
                // One of these two casts is null for any given item: the site tools and info
                // sections hold MenuItemCustom items, the item list Xamarin.Forms ones.
                MenuItemCustom menuItem = obj as MenuItemCustom; 
                if (menuItem?.Label == "Login/Signup")
                {
                    // Signed in opens the profile popup, signed out the option popup; the event is
                    // tracked in either case.
                    if (App.IsLoggedIn)
                        await Navigation.PushModalAsync(new ProfilePopup(Navigation));
                    else
                        await Navigation.PushModalAsync(new OptionPopup(Navigation));

                    // Track the menu event for android and iOS
                    await Analytics.TrackEvent(Constants.MENU_LOGIN);
                }
                else if (menuItem?.Label == "Account Settings")
                {
                    await Navigation.PushModalAsync(new SettingsPage());
                    await Analytics.TrackEvent(Constants.MENU_SETTINGS);
                }
                else if (menuItem != null)
                {
                    // An info page opens in the main tab's detail, a link in the browser.
                    App.FlyoutPage.IsPresented = false;
                    // PageClass, when set, names a page type in the app's own assembly; without it
                    // the item's Url opens in the browser.
                    if (menuItem.PageClass != null)
                    {
                        // The name must be a full type name with a public parameterless
                        // constructor; an unknown name gives a null type, CreateInstance throws,
                        // and the catch below logs it.
                        var page = (Page)Activator.CreateInstance(typeof(App).Assembly.GetType(menuItem.PageClass));
                        // A page that shows a web address (the park passes) is given the item's url.
                        if (menuItem.Url != null) page.GetType().GetProperty("Url")?.SetValue(page, menuItem.Url);
                        // Pushed on the detail pane's stack, not on the modal stack used by the
                        // other menu pages.
                        await AppParts.DetailPane.Navigation.PushAsync(page);
                    }
                    else
                    {
                        // SystemPreferred uses the platform's in-app browser where one exists.
                        await Browser.OpenAsync(menuItem.Url, BrowserLaunchMode.SystemPreferred);
                    }
                }
                else if (item.Text.Equals("My Profile"))
                {
                    // Nothing further happens if the user declines.
                    bool confirm = await UserDialogs.Instance.ConfirmAsync("Logout?");
                    if (confirm)
                    {

                        var res = await B2CAuthenticationService.Instance.SignOutAsync();
                        // A null Error means the sign-out succeeded; only then are the app and the
                        // menu marked signed out.
                        if (res.Error == null)
                        {
                            App.IsLoggedIn = false;
                            IsLoggedIn = App.IsLoggedIn;

                            // The alert is not awaited, so the logout event is tracked while it is
                            // still showing.
                            UserDialogs.Instance.Alert("You have sucessfully logged out!", "Logout", "OK");

                            await Analytics.TrackEvent(Constants.MENU_LOGOUT);
                        }
                        else
                        {
                            // On failure the login state is left as it was and only the error
                            // message is logged.
                            await Analytics.TrackError(Constants.MENU_LOGOUT_ERROR, new Dictionary<string, string> { { Constants.PARAM_MESSAGE, res.Error.Message } });
                        }
                    }

                }
                else if (item.Text.Equals(SHARE_APP))
                {
                    // Closes the menu before the browser opens.
                    App.FlyoutPage.IsPresented = false;
                    await Browser.OpenAsync($"{Constants.CALSATO_URL}share", BrowserLaunchMode.SystemPreferred);
                    await Analytics.TrackEvent(Constants.MENU_SHARE);
                }
                else if (item.Text.Equals("Update Application"))
                {
                    // External hands the store address, built from the package name, to another
                    // app rather than an in-app browser.
                    await Browser.OpenAsync($"{Constants.APP_STORE_URL}{AppInfo.PackageName}", BrowserLaunchMode.External);
                    await Analytics.TrackEvent(Constants.MENU_UPDATE);
                }
                else if (item.Text.Equals("About calsato"))
                {
                    App.FlyoutPage.IsPresented = false;
                    // The About page gets the login state as it is at the moment of the click.
                    AboutPageVM aboutVM = new AboutPageVM(App.IsLoggedIn);
                    AboutPage aboutPage = new AboutPage(aboutVM);
                    await Navigation.PushModalAsync(aboutPage);
                }
            }
            catch(Exception ex)
            {
                // Any error from any branch ends here and is only logged, not rethrown.
                Logger.Error(TAG, "{0}", ex);
            }
        }
        #endregion
    }
}
