using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Input;

using Acr.UserDialogs;

using HtmlAgilityPack;

using Plugin.Messaging;

using calsato.Data.Models;
using calsato.Data.Models.Generic;
using calsato.Data.ViewModel.Base;
using calsato.Utility;
using calsato.Views;
using Xamarin.Essentials;
using Xamarin.Forms;

using static calsato.Utility.Constants;

namespace calsato.Data.ViewModel {
    public partial class ParkDetailViewModel : ViewModelBase {
        public ParkDetailViewModel() { }
        #region Fields

		private         Parks						    _park;
        private         ObservableCollection<Gallery>   _parkImages;
        private         Gallery                         _parkImage;
        private         string                          _pageTitle;
        private         bool                            _isVideo;
        private         string                          _videoUrl;
        private         HtmlWebViewSource               _html;
        private         string                          _htmlText;
        private         string                          _cityStateZip;
        private         bool                            _hasAlerts;
        private         bool                            _bodyHasLinks;
        private         bool                            _fromCheckin;
        private         ObservableCollection<string>    _amenitiesFacilities;
        private         ObservableCollection<string>    _thingsToDo;
        private         ObservableCollection<FeeItem>   _fees;
        private         ObservableCollection<Downloads> _downloads;
        private IEnumerable<Parks>              _parksVisited;
        private         bool                    _isVisited;
        private         bool                    _isSaved;
        private         bool                    _subNavIsVisible;
        private         int                     _imageCount;
        private         bool                    _fromNotList;
        private bool _isAccessibleWithPage;
        private bool _isAccessibleNoPage;
        #endregion
        
        #region Properties
        private string                          TAG                     => MethodBase.GetCurrentMethod().ReflectedType.FullName;
        public  Parks                           Park                    { get => _park;                     set => NotifyMe(ref _park, value);}
        public  ObservableCollection<Gallery>   ParkImages              { get => _parkImages;               set => NotifyMe(ref _parkImages, value);}
        public  Gallery                         ParkImage               { get => _parkImage;                set => NotifyMe(ref _parkImage, value);}
        public  string                          PageTitle               { get => _pageTitle;                set => NotifyMe(ref _pageTitle, value); }
        public  bool                            IsVideo                 { get => _isVideo;                  set => NotifyMe(ref _isVideo, value);}
        public  string                          VideoUrl                { get => _videoUrl;                 set => NotifyMe(ref _videoUrl, value);}
        public  HtmlWebViewSource               Html                    { get => _html;                     set => NotifyMe(ref _html, value);}
        public  string                          HtmlText                { get => _htmlText;                 set => NotifyMe(ref _htmlText, value);}
        public  string                          CityStateZip            { get => _cityStateZip;             set => NotifyMe(ref _cityStateZip, value);}
        public  bool                            HasAlerts               { get => _hasAlerts;                set => NotifyMe(ref _hasAlerts, value);}
        public  bool                            BodyHasLinks            { get => _bodyHasLinks;             set => NotifyMe(ref _bodyHasLinks, value);}
        public  bool                            FromCheckin             { get => _fromCheckin;              set => NotifyMe(ref _fromCheckin, value); }
        public  ObservableCollection<string>    AmenitiesFacilities     { get => _amenitiesFacilities;      set => NotifyMe(ref _amenitiesFacilities, value);}
        public  ObservableCollection<string>    ThingsToDo              { get => _thingsToDo;               set => NotifyMe(ref _thingsToDo, value);}
        public  ObservableCollection<FeeItem>   Fees                    { get => _fees;                     set => NotifyMe(ref _fees, value);}
        public  ObservableCollection<Downloads> Downloads               { get => _downloads;                set => NotifyMe(ref _downloads, value);}

        public bool                             IsVisited               { get => _isVisited;                set => NotifyMe(ref _isVisited, value);}
        public bool                             IsSaved                 { get => _isSaved;                  set => NotifyMe(ref _isSaved, value);}
        public bool                             SubNavIsVisible         { get => _subNavIsVisible;          set => NotifyMe(ref _subNavIsVisible, value);}
        public  int                             ImageCount              { get => _imageCount;               set => NotifyMe(ref _imageCount, value);}
        public  bool                            FromNotList             { get => _fromNotList;              set => NotifyMe(ref _fromNotList, value);}

        public bool IsAccessibleWithPage                                { get => _isAccessibleWithPage;     set => NotifyMe(ref _isAccessibleWithPage, value); }
        public bool IsAccessibleNoPage                                  { get => _isAccessibleNoPage;       set => NotifyMe(ref _isAccessibleNoPage, value); }
        #endregion


        #region Commands
        public  ICommand            AddToSavedCommand           => new Command(AddToSavedParks);
        public  ICommand            BackCommand                 => new Command(Back);
        public  ICommand            ViewParkImagesCommand       => new Command(ViewParkImages);
        public  ICommand            ShowVideoCommand            => new Command(ShowVideo);
        public  ICommand            ViewAlertsCommand           => new Command(async () => await ViewAlerts());
        public  ICommand            ProcessDownloadCommand      => new Command((download) => ViewDownload((Downloads)download));
        public  ICommand            ViewEventsCommand           => new Command(ViewEvents);
        public  ICommand            ViewRulesCommand            => new Command(async () => await ViewRulesPage());
        public  ICommand            ViewParkWebPageCommand      => new Command(ViewParkWebPage);
        public  ICommand            ViewTwitterCommand          => new Command(ViewTwitter);
        public  ICommand            ViewFacebookCommand         => new Command(ViewFacebook);
        public  ICommand            ViewInstagramCommand        => new Command(ViewInstagram);
        public  ICommand            CheckinParkCommand          => new Command(async () => await ViewCheckinPage());
        public  ICommand            ShareCommand                => new Command(async () => await Xamarin.Essentials.Share.RequestAsync(new ShareTextRequest(Park.Url, Park.Name)));
        public  ICommand            ReserveCommand              => new Command(async () => await ReserveNow());
        public  ICommand            DirectionsCommand           => new Command(async () => await GoDirections());
        public  ICommand            HoursCommand                => new Command(async () => await ViewHoursPage());
        public  ICommand            DialParkCommand             => new Command(DialPark);
        public  ICommand            ViewCheckinCommand          => new Command(async () => await ViewCheckinPage());
        public  ICommand            ViewAccessiblePageCommand   => new Command(ViewAccessibility);
        #endregion


        #region Command Methods
        public void Refresh() {
            GenerateBodyHtml();
            CheckIfBodyHasLinks();
            FromNotList = "Yes".Equals(App.PassportRS.GetSettings("fromNotList")?.Value) ? true : false;
            CheckIfVisited();
            CheckIfSaved();
            IsAccessibleWithPage = Park.Accessible && !string.IsNullOrEmpty(Park.AccessibilityPage);
            IsAccessibleNoPage = Park.Accessible && string.IsNullOrEmpty(Park.AccessibilityPage);
        }

        public async void Back() {
            if (ViewModelLocator.Main.Parks.Count == 1 && Device.RuntimePlatform == Device.Android) {
#if __ANDROID__
                Platform.CurrentActivity.OnBackPressed();
#endif
            }
            else
                await ViewModelLocator.Main.NavigateMainViewModel.NavigateBack();
        }
        private async void ViewEvents() {
            await ViewModelLocator.Main.NavigateMainViewModel.NavigateForwardToMainListView(Parks_Main.Events, Park);
        }
        private void ViewParkWebPage() {
            OpenWebPage(Park.Url, "Unable to launch park webpage.");
        }
        private void ViewTwitter() {
            OpenWebPage(Park.TwitterURL, "Unable to launch Twitter webpage.");
        }
        private void ViewFacebook() {
            OpenWebPage(Park.Facebook, "Unable to launch Facebook webpage.");
        }
        private void ViewInstagram() {
            OpenWebPage(Park.InstagramURL, "Unable to launch Instagram webpage.");
        }
        private async void AddToSavedParks() {
            var progress = UserDialogs.Instance.Loading($"{(!Park.IsSaved ? "Saving to" : "Removing From")} Saved Parks...");
            Device.BeginInvokeOnMainThread(() => progress.Show());
            var success = await ViewModelLocator.Main.SaveParkAsync(Park, Park.IsSaved);
            Device.BeginInvokeOnMainThread(() => progress.Hide());
            if (success) {
                Park.IsSaved = !Park.IsSaved;
                this.IsSaved = Park.IsSaved;
                MainThread.BeginInvokeOnMainThread(() => {
                    UserDialogs.Instance.Toast($"{Park.Name} {(Park.IsSaved ? "added to" : "removed from")} Saved Parks.");
                    NotifyMe(nameof(Park));
                });

                return;
            }
            Device.BeginInvokeOnMainThread(() => UserDialogs.Instance.AlertAsync($"Could not {(!Park.IsSaved ? "save" : "remove")} {Park.Name} {(!Park.IsSaved ? "to" : "from")} Saved Parks."));
        }
        private void DialPark() {
            CrossMessaging.Current.PhoneDialer.MakePhoneCall(Park.Phone);
        }
        private async void ViewDownload(Downloads download) {
            try {
                if(download.Url is not null && (download.Url.ToLower().Contains(".pdf") || download.Url.ToLower().Contains(".doc"))) {
                    var progress = UserDialogs.Instance.Loading("Loading File...");
                    Device.BeginInvokeOnMainThread(() => progress.Show());
                    System.Diagnostics.Debug.WriteLine($"DOWNLOAD FILENAME: {download.Filename}");
                    var fileNameParts = download.Filename.Split('.');
                    var ext = fileNameParts.FirstOrDefault(p => p.Equals("pdf") || p.Equals("doc"));
                    string url;
                    if (ext is not null) {
                        // in DisplayPdf, whose PDF view shows it through the docs viewer
                        Device.BeginInvokeOnMainThread(() => progress.Hide());
                        await ViewModelLocator.Main.NavigateForwardToDownload(Park, download);
                        return;
                    }
                    else {
                        url = download.Url;
                    }
                    Device.BeginInvokeOnMainThread(() => progress.Hide());
                    await Browser.OpenAsync(new System.Uri(url), new BrowserLaunchOptions() {
                        LaunchMode = BrowserLaunchMode.SystemPreferred,
                        TitleMode = BrowserTitleMode.Default
                    }); ;
                }
                else {
                    await Browser.OpenAsync(new System.Uri(download.Url), new BrowserLaunchOptions() {
                        LaunchMode = BrowserLaunchMode.SystemPreferred,
                        TitleMode = BrowserTitleMode.Default
                    });
                }
            }
            catch (Exception ex) {
                Device.BeginInvokeOnMainThread(() => {
                    UserDialogs.Instance.Alert($"Unable to open {download.Filename}.  Check to make sure you have a pdf or doc reader installed.", "NOTICE", AppResource.Ok);
                });
                Logger.Error(TAG, "{0}: {1}\n{2}", ex.Source, ex.Message, ex.StackTrace);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
        }
        private void ViewParkImages() {
            if (ParkImages.Count is 1) {
                OpenWebPage(Park.Url, "Unable to view images");
            }
            else {
                ViewModelLocator.Main.NavigateMainViewModel.NavigateForwardToParkImages(Park);
            }
        }
        private void ShowVideo() {
            ViewModelLocator.Main.NavigateMainViewModel.NavigateForwardToParkVideo(Park, VideoUrl);
        }
        private void CheckIfBodyHasLinks() {
            MainThread.BeginInvokeOnMainThread(() => {
                BodyHasLinks = (Park.Body + Park.FloodInfo).Contains("<a href");
            });
        }
        public void GenerateBodyHtml() {
            HtmlText = !App.IsFromWeb ? $"{Park.Body}{(!string.IsNullOrEmpty(Park.FloodInfo) ? Park.FloodInfo : "")}" :
                     FindBetween(App.ParkWeb.Body.ToString(), "<main", "</main>");
        }
        public void RefreshDownloads() {
            Device.BeginInvokeOnMainThread(() => {
                var downloads = Park.Downloads.ToList();
                while (Downloads.Count > 0) {
                    Downloads.RemoveAt(0);
                }
                foreach (var item in downloads) {
                    Downloads.Add(item);
                }
            });
        }

        #endregion

        #region Async Tasks
        private async Task ReserveNow() {
            try {
                await Browser.OpenAsync(new Uri(Park.ReserveUrl), new BrowserLaunchOptions() {
                    TitleMode = BrowserTitleMode.Default,
                    LaunchMode = BrowserLaunchMode.SystemPreferred
                });
            } catch (Exception ex) {
                Logger.Error(TAG, "{0}: {1}\n{2}", ex.Source, ex.Message, ex.StackTrace);
                System.Diagnostics.Debug.WriteLine(ex.StackTrace);
            }
        }
        private async void CheckIfVisited() {
            var success = await ViewModelLocator.Main.CheckForVisitedPark(
                Park.Id, 
                Park.Name, 
                Park.Latitude, 
                Park.Longitude,
                Park.DistanceInMiles, 
                Park.DirectionString);
            if (!success)
                return;
            this.IsVisited = Park.IsVisited;
        }
        private async void CheckIfSaved() {
            await Task.Delay(50);
            var parks = await ViewModelLocator.Main.GetSavedParksAsync();
            if (parks is not null && parks.Count > 0 && parks.Exists(p => p.Id.Equals(Park.Id))) {
                var park = parks.FirstOrDefault(p => p.Id.Equals(Park.Id));
                Park.IsSaved = park.IsSaved;
                IsSaved = park.IsSaved;
            }
            else
                IsSaved = Park.IsSaved;
        }
        #endregion
        #region Handlers
        private void OnRefreshDownloads() {
            Device.BeginInvokeOnMainThread(RefreshDownloads);
        }
        private void OnGenerateBodyHtml() {
            GenerateBodyHtml();
        }
        private void OnBack() {
            Back();
        }
        private void OnProcessDownload(Downloads download) {
            ViewDownload(download);
        }
        private void OnViewParkImages() {
            if (null == ParkImages || ParkImages.Count < 1 || (ParkImages.Count == 1 && ParkImages[0].IsFacebookVideo)) return;
            ViewModelLocator.Main.NavigateMainViewModel.NavigateForwardToParkImages(Park);
        }
        private void OnViewAlerts() {
            ViewAlerts();
        }
        private void OnDirections() {
            DirectionsCommand.Execute(this);
        }
        private void OnAddToSaved() {
            AddToSavedCommand.Execute(this);
        }
        private void OnDialPark() {
            DialParkCommand.Execute(this);
        }
        private void OnReserve() {
            ReserveCommand.Execute(this);
        }
        private void OnViewRules() {
            ViewRulesPage();
        }
        private void OnViewHours() {
            ViewHoursPage();
        }
        private void OnViewCheckin() {
            ViewCheckinPage();
        }
        private void OnShare() {
            ShareExperience();
        }
        private void OnViewParkUrl() {
            MainThread.BeginInvokeOnMainThread(() => OpenWebPage(Park.Url, "Park URL Error"));
        }
        private void OnViewTwitterUrl() {
            MainThread.BeginInvokeOnMainThread(() => OpenWebPage(Park.TwitterURL, "Twitter URL Error"));
        }
        private void OnViewFacebookUrl() {
            MainThread.BeginInvokeOnMainThread(() => OpenWebPage(Park.Facebook, "Facebook URL Error"));
        }
        private void OnViewInstagramUrl() {
            MainThread.BeginInvokeOnMainThread(() => OpenWebPage(Park.InstagramURL, "Instagram URL Error"));
        }
        #endregion

        private void OnParkMessageReceived(ParkThreader sender, ParkMessage parkMsg) {
            var unused = parkMsg.Message switch {
                UPDATE_SCHEDULE => Park.Name == parkMsg.Park.Name,
                CHECK_FOR_VISIT => UpdateParkIsVisited(Park, parkMsg.Park),
                IS_SAVED => UpdateCurrentParkIsSaved(parkMsg.Park),
                VIEW_PARK => HandleViewParkFromVisit(parkMsg.Park),
                _ => false,
            };
        }
    }
}
