using System.Collections.Generic;
using calsato.Data.Models;
using calsato.Data.Repository;
using calsato.Data.ViewModel.Base;
using Xamarin.Forms;

namespace calsato
{
    /// <summary>
    /// Short names the pages use for the app's shared parts.
    /// </summary>
    public static class AppParts
    {
        /// <summary>
        /// The cached terms (disclaimer, EULA) in the app's database.
        /// </summary>
        public static TermsRepo TermsDataBase => new TermsRepo(App.Connection);

        /// <summary>
        /// The saved parks of whoever uses the app, as the saved table holds them.
        /// </summary>
        public static List<Parks> SavedParks => new SavedRepo().GetSavedParks();

        /// <summary>
        /// The main tab's detail: the navigation the menu opens its pages in.
        /// </summary>
        public static Page DetailPane => App.FlyoutPage.Detail;

        /// <summary>
        /// The images of the park gallery opened last (ParkImagesVM.ParkImages); the gallery and
        /// the image viewer show them.
        /// </summary>
        public static IList<Gallery> ParkImages => ViewModelLocator.Main.Images?.ParkImages;
    }
}
