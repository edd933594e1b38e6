using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

using Acr.UserDialogs;

using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.Utility;
using calsato.Data.ViewModel.Base;
using calsato.Utility;
using calsato.Views.Menu;
using calsato.Views.Misc;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Data.ViewModel {
    /// <summary>
    /// The park the detail opens with and what it shows of it; the park's own pages (alerts, rules,
    /// hours, accessibility) and its actions (check-in, directions, web pages).
    /// </summary>
    public partial class ParkDetailViewModel {
        /// <summary>
        /// The detail of this park (the list, the map, the saved parks).
        /// </summary>
        public ParkDetailViewModel(Parks park) {
            Park = park;
        }

        #region Properties
        /// <summary>
        /// The id of the park asked for (the passport); OnParkDetailRequest loads it into Park.
        /// </summary>
        public string ParkId { get; set; }

        /// <summary>
        /// Whether there is a park to show, and what to tell the user when there is not.
        /// </summary>
        public bool ValidPark => Park != null;
        public string ValidParkMsg => ValidPark ? null : AppResource.ParkDetailNotFound;

        /// <summary>
        /// The day a check-in records the visit for; today unless the passport chose another.
        /// </summary>
        public DateTime SelectedDate { get; set; } = DateTime.Today;

        /// <summary>
        /// Opened from the passport's check-in, and whether from a saved park's visit.
        /// </summary>
        public bool PassportMode { get; set; }
        public bool SavedParkVisit { get; set; }

        /// <summary>
        /// The park's reservation permit when one is chosen, and its id (the saved parks).
        /// </summary>
        public Permit SelectedPermit { get; set; }
        public string SelectedPermitId { get; set; }
        #endregion

        #region Load
        /// <summary>
        /// Fills the detail from the park and its stored child rows (fees, downloads, gallery,
        /// amenities, notices), makes it the park whose detail is open and listens for messages
        /// about it (Channel.ParkDetailViewModel).
        /// </summary>
        public void Load() {
            DBHelper.LoadFiltered(Park);
            PassportParkDetailVM.Instance.CurrentPark = Park;
            PageTitle = Park.Name;
            CityStateZip = $"{Park.City} {Park.Zip}".Trim();
            ParkImages = new ObservableCollection<Gallery>(Park.Gallery?.Images ?? new List<Gallery>());
            ParkImage = ParkImages.FirstOrDefault();
            ImageCount = ParkImages.Count;
            var video = Park.Gallery?.Videos?.FirstOrDefault();
            IsVideo = video != null;
            VideoUrl = video?.Url;
            HasAlerts = Park.Alert != null;
            AmenitiesFacilities = new ObservableCollection<string>(Park.Amenities ?? new List<string>());
            Fees = new ObservableCollection<FeeItem>(Park.Fees.Select(f => new FeeItem($"{f.TitleOverride ?? f.Type}: {f.Label}", $"${f.Amount} {f.Suffix}".Trim())));
            Downloads = new ObservableCollection<Downloads>();
            RefreshDownloads();
            Refresh();
            Html = new HtmlWebViewSource { Html = HtmlText };
            MessagingCenter.Unsubscribe<ParkThreader, ParkMessage>(this, Channel.ParkDetailViewModel);
            MessagingCenter.Subscribe<ParkThreader, ParkMessage>(this, Channel.ParkDetailViewModel, OnParkMessageReceived);
        }
        #endregion

        #region Pages and actions
        private Task ViewAlerts() {
            var alert = new ParkAlertVM { Park = Park };
            alert.Init();
            return ViewModelLocator.Main.Navigation.PushAsync(new ParkAlert { BindingContext = alert });
        }

        private Task ViewRulesPage() {
            return ViewModelLocator.Main.Navigation.PushAsync(new RulesRegulations());
        }

        private Task ViewHoursPage() {
            return ShowText(AppResource.Hours, Park.Schedule);
        }

        private void ViewAccessibility() {
            ShowText(AppResource.AccessibilityHeader, Park.AccessibilityPage);
        }

        /// <summary>
        /// One of the park's texts (HTML) on a page of its own, under the park's name.
        /// </summary>
        private Task ShowText(string header, string html) {
            var page = new GeneralWebView { Title = Park.Name };
            page.Header = Park.Name;
            page.Sub = header;
            page.Html = new HtmlWebViewSource { Html = html };
            return ViewModelLocator.Main.Navigation.PushAsync(page);
        }

        /// <summary>
        /// Checks in: records a visit to the park on SelectedDate in the passport, and the park is
        /// visited.
        /// </summary>
        private async Task ViewCheckinPage() {
            if (!await ViewModelLocator.Main.RecordVisitAsync(Park, SelectedDate)) {
                UserDialogs.Instance.Alert($"Could not check in to {Park.Name}.", "NOTICE", AppResource.Ok);
                return;
            }
            Park.IsVisited = true;
            IsVisited = true;
            UserDialogs.Instance.Toast($"{Park.Name} added to your passport.");
        }

        private void ShareExperience() {
            ShareCommand.Execute(this);
        }

        /// <summary>
        /// Directions to the park in the device's maps app.
        /// </summary>
        private Task GoDirections() {
            if (!Park.HasLocationItem)
                return Task.CompletedTask;
            return Xamarin.Essentials.Map.OpenAsync(new Xamarin.Essentials.Location(Park.Latitude.Value, Park.Longitude.Value),
                new MapLaunchOptions { Name = Park.Name, NavigationMode = NavigationMode.Driving });
        }

        /// <summary>
        /// Opens the address in the browser; the message tells the user when that fails (e.g. no
        /// address).
        /// </summary>
        private async void OpenWebPage(string url, string errorMessage) {
            try {
                await Browser.OpenAsync(new Uri(url), new BrowserLaunchOptions() {
                    TitleMode = BrowserTitleMode.Default,
                    LaunchMode = BrowserLaunchMode.SystemPreferred
                });
            } catch (Exception ex) {
                UserDialogs.Instance.Alert(errorMessage, "NOTICE", AppResource.Ok);
                Logger.Error(TAG, "OpenWebPage({0}): {1}", url, ex.Message);
            }
        }

        /// <summary>
        /// The part of the text from start to end (both kept), e.g. a web page's main part; the
        /// whole text when it has no such part.
        /// </summary>
        private static string FindBetween(string text, string start, string end) {
            var from = text.IndexOf(start, StringComparison.Ordinal);
            var to = from < 0 ? -1 : text.IndexOf(end, from, StringComparison.Ordinal);
            return to < 0 ? text : text.Substring(from, to + end.Length - from);
        }
        #endregion

        #region Park messages
        /// <summary>
        /// A visit of the park was recorded or removed elsewhere (CHECK_FOR_VISIT).
        /// </summary>
        private bool UpdateParkIsVisited(Parks park, Parks changed) {
            if (park.Id != changed.Id)
                return false;
            park.IsVisited = changed.IsVisited;
            IsVisited = changed.IsVisited;
            return true;
        }

        /// <summary>
        /// The park was saved or unsaved elsewhere (IS_SAVED).
        /// </summary>
        private bool UpdateCurrentParkIsSaved(Parks changed) {
            if (Park.Id != changed.Id)
                return false;
            Park.IsSaved = changed.IsSaved;
            IsSaved = changed.IsSaved;
            return true;
        }

        /// <summary>
        /// A visit asks to show its park here (VIEW_PARK).
        /// </summary>
        private bool HandleViewParkFromVisit(Parks park) {
            Park = park;
            Load();
            return true;
        }
        #endregion
    }
}
