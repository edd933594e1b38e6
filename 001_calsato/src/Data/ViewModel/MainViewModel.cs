using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using calsato.Data.Models;
using calsato.Utility;
using calsato.Data.Repository;
using calsato.Data.ViewModel.Base;
using calsato.Views;
using calsato.Views.Downloads;
using calsato.Views.Menu;
using calsato.Views.Misc;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// The lists a park's detail opens for its park (NavigateForwardToMainListView).
    /// </summary>
    public enum Parks_Main
    {
        Events
    }

    /// <summary>
    /// The app's main view model (ViewModelLocator.Main): the navigation between the park pages,
    /// and what a park's detail reads and changes of the saved parks and the passport.
    /// </summary>
    public partial class MainViewModel : ViewModelBase
    {
        #region Properties
        private string TAG => GetType().Name;

        /// <summary>
        /// The parks the list and the map show.
        /// </summary>
        public List<Parks> Parks => DataService.FilteredData.Parks ?? new List<Parks>();

        /// <summary>
        /// Itself: the park detail reaches the navigation under this name.
        /// </summary>
        public MainViewModel NavigateMainViewModel => this;

        /// <summary>
        /// The image gallery opened last; AppParts.ParkImages are its images.
        /// </summary>
        public ParkImagesVM Images { get; private set; }

        /// <summary>
        /// The navigation of the page shown (App.CurrentPage).
        /// </summary>
        public INavigation Navigation => App.CurrentPage.Navigation;
        #endregion

        #region Navigation
        /// <summary>
        /// Back from the page shown: the page under it in its navigation page, else the modal page
        /// closes.
        /// </summary>
        public Task NavigateBack()
        {
            var navigation = Navigation;
            if (navigation.NavigationStack.Count > 1) return navigation.PopAsync();
            var modals = Application.Current.MainPage.Navigation;
            return modals.ModalStack.Count > 0 ? modals.PopModalAsync() : Task.CompletedTask;
        }

        /// <summary>
        /// Back to the park's detail the shown pages were opened from: the modal pages over it
        /// close and the pages over it in its navigation page are left.
        /// </summary>
        public async Task GoToShowPark()
        {
            var modals = Application.Current.MainPage.Navigation;
            while (modals.ModalStack.Count > 0 && !ShowsPark(modals.ModalStack.Last()))
            {
                await modals.PopModalAsync();
            }
            var navigation = Navigation;
            while (navigation.NavigationStack.Count > 1 && !(navigation.NavigationStack.Last() is ParkDetail))
            {
                await navigation.PopAsync();
            }
            // a check-in not started from a park's detail shows the checked-in park's
            if (!(navigation.NavigationStack.Last() is ParkDetail) && CrossHelper.CheckedinPark != null)
            {
                await Views.Tabbed.TabMap.GotoDetail(CrossHelper.CheckedinPark);
            }
        }

        /// <summary>
        /// A park's detail, or a navigation page it is in.
        /// </summary>
        private static bool ShowsPark(Page page)
        {
            return page is ParkDetail || (page is NavigationPage navigation && navigation.Navigation.NavigationStack.OfType<ParkDetail>().Any());
        }

        /// <summary>
        /// Opens one of the park's lists: its events.
        /// </summary>
        public Task NavigateForwardToMainListView(Parks_Main list, Parks park)
        {
            switch (list)
            {
                case Parks_Main.Events:
                    return Navigation.PushAsync(new EventList(park));
                default:
                    return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Opens the park's image gallery (ParkImages over a ParkImagesVM of the park).
        /// </summary>
        public Task NavigateForwardToParkImages(Parks park)
        {
            var images = new ParkImagesVM { Park = park };
            images.Init();
            Images = images;
            // the page shows AppParts.ParkImages in place of the context it is given
            return Navigation.PushAsync(new ParkImages { BindingContext = images });
        }

        /// <summary>
        /// Opens one image of the gallery in the image viewer, over the gallery.
        /// </summary>
        public Task NavigateForwardToParkImage(Gallery image)
        {
            return Application.Current.MainPage.Navigation.PushModalAsync(new ParkImagePage { ParkImage = image });
        }

        /// <summary>
        /// Plays the park's video in a web page; without internet the no-network notice shows
        /// instead.
        /// </summary>
        public Task NavigateForwardToParkVideo(Parks park, string videoUrl)
        {
            if (IsOffline) return ShowNoNetworkAlert(park);
            var page = new GeneralWebView { Title = park.Name };
            page.Header = park.Name;
            page.Url = videoUrl;
            return Navigation.PushAsync(page);
        }

        /// <summary>
        /// Opens a PDF or document download of the park in DisplayPdf, as the map does; without
        /// internet the no-network notice shows instead.
        /// </summary>
        public Task NavigateForwardToDownload(Parks park, Downloads download)
        {
            if (IsOffline) return ShowNoNetworkAlert(park);
            var page = new DisplayPdf { BindingContext = new DisplayPdfVM { Uri = download.Url, Park = park.Name } };
            return Application.Current.MainPage.Navigation.PushModalAsync(page);
        }

        /// <summary>
        /// Whether the device has no internet, as the pages that load from the web ask it.
        /// </summary>
        private static bool IsOffline => Xamarin.Essentials.Connectivity.NetworkAccess != NetworkAccess.Internet;

        /// <summary>
        /// The no-network notice over the park's detail; its Back leaves it.
        /// </summary>
        private Task ShowNoNetworkAlert(Parks park)
        {
            var page = new NoNetworkAlert { Title = park.Name };
            page.Message = AppResource.NoNetworkAlertMessage;
            return Navigation.PushAsync(page);
        }
        #endregion

        #region Saved parks and passport
        /// <summary>
        /// Saves the park in the saved parks (isSaved false) or takes it out of them (isSaved
        /// true): the saved table by the park's name and, signed in, the web API (App.SavedRS).
        /// True when done.
        /// </summary>
        public async Task<bool> SaveParkAsync(Parks park, bool isSaved)
        {
            var user = App.UserContext ?? new UserContext();
            // the user's row in the saved table (SavedRepo, as My Parks keeps it)
            var repo = new SavedRepo();
            if (isSaved)
            {
                var saved = repo.GetSavedBy(park.Name);
                if (saved == null) return true;
                // signed out there is nothing to delete on the web API
                var result = await App.SavedRS.DeleteSavedAsync(saved, user);
                if (App.UserContext != null && !result.Success) return false;
                await repo.DeleteSavedByAsync(park.Name);
                return true;
            }
            // stored once; signed in, sent to the web API too
            await repo.SaveParkAsync(park);
            await App.SavedRS.SaveSavedListAsync(new List<Saved> { repo.GetSavedBy(park.Name) }, user);
            return repo.GetSavedBy(park.Name) != null;
        }

        /// <summary>
        /// The user's saved parks (SavedRepo, as My Parks lists them), with IsSaved set.
        /// </summary>
        public Task<List<Parks>> GetSavedParksAsync()
        {
            var parks = new SavedRepo().GetSavedParks();
            parks.ForEach(p => p.IsSaved = true);
            return Task.FromResult(parks);
        }

        /// <summary>
        /// Looks in the passport (the visits on the device, by park name) whether the park was
        /// visited, and sets IsVisited of the park whose detail is open when it is this one. The
        /// position, distance and direction are the park's as the list shows it. True once looked
        /// up.
        /// </summary>
        public Task<bool> CheckForVisitedPark(string id, string name, double? latitude, double? longitude, double? distanceInMiles, string direction)
        {
            var visited = App.Connection.Table<Passport>().Where(p => p.ParkName == name).ToList().Any(p => p.Deleted != true);
            var park = PassportParkDetailVM.Instance.CurrentPark;
            if (park == null || park.Id != id) return Task.FromResult(false);
            park.IsVisited = visited;
            return Task.FromResult(true);
        }

        /// <summary>
        /// Records a visit to the park on the day: the passport table and, signed in, the web API
        /// (App.PassportRS). True when recorded.
        /// </summary>
        public async Task<bool> RecordVisitAsync(Parks park, DateTime date)
        {
            // recorded as the passport records a check-in
            var visit = await PassportUtil.SaveVisitAsync(park, date);
            return App.Connection.Find<Passport>(visit.Id) != null;
        }
        #endregion
    }
}
