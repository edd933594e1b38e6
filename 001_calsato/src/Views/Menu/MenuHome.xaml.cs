/*
 * Hosts the Home page of the side menu, whose log-in, reset and log-out buttons call MenuPage's
 * static toggles and then rebuild the menu items through showMenuItems. The items are also rebuilt
 * every time the page appears, and the page answers the back-button handling by leaving presses to
 * the platform.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;


using calsato;
using calsato.DS;
using static calsato.Views.Menu.MenuPage;
using calsato.Utility;

using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;


namespace calsato.Views.Menu
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

	public partial class MenuHome : ContentPage, IBackButtonHandler
    {



        /// <summary>
        /// Constructor
        /// </summary>
        public MenuHome()
        {
            // Entry is traced with TraceMethod and the current method's reflection info, while
            // exit uses the same methodExit as the other handlers.
            Logger.TraceMethod(Logger.TraceTag, MethodBase.GetCurrentMethod());
            //-------
            InitializeComponent();
   
            Title = "Home";





            //-------
            Logger.methodExit();
        }

        /// <summary>
        /// Rebuilds the menu items on every appearance rather than in the constructor, with no
        /// enter or exit logging.
        /// </summary>
        protected override void OnAppearing()
        {
            //-------

            showMenuItems();

            //-------
        }
 

        #region UI Event handlers

        /// <summary>
        /// The toggle starts the sign-in; it shows the menu items again once the sign-in ends.
        /// </summary>
        private void OnLogInButtonClicked(object sender, EventArgs e)
        {
            Logger.methodEnter();
            //-------

            MenuPage.ToggleLogin();
            showMenuItems();


            //-------
            Logger.methodExit();
        }
        /// <summary>
        /// Runs the same ToggleLogout call as the log-out button before refreshing the items.
        /// </summary>
        private void OnResetPassButtonClicked(object sender, EventArgs e)
        {
            Logger.methodEnter();
            //-------

            MenuPage.ToggleLogout();
            showMenuItems();


            //-------
            Logger.methodExit();
        }


        private void OnLogOutButtonClicked(object sender, EventArgs e)
        {
            Logger.methodEnter();
            //-------

            MenuPage.ToggleLogout();
            showMenuItems();
            //-------
            Logger.methodExit();
        }
 

        /// <summary>
        /// The menu leaves the back button to the platform.
        /// </summary>
        public Task<bool> HandleBackButton()
        {
            // Returns an already completed task, so callers awaiting it get false at once.
            return Task.FromResult(false);
        }

        public void ClearListViewSelect()
        {
            //-------

            //-------
        }



        #endregion


    }
}
