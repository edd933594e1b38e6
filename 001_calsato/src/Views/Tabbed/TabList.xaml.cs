using System;
using System.Threading.Tasks;

using calsato.Data.ViewModel;

using Flurl;
using Flurl.Http;

using Newtonsoft.Json;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Device = Xamarin.Forms.Device;

namespace calsato.Views.Tabbed
{
    // Learn more about making custom code visible in the Xamarin.Forms previewer
    // by visiting https://aka.ms/xamarinforms-previewer
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TabList : ContentPage, DS.IBackButtonHandler
    {
        public TabList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set by whoever opens the page from a passport card: the loading overlay then only
        /// finishes its progress and the park data check starts at once.
        /// </summary>
        public bool NavigatingFromPassportCard { get; set; }

        /// <summary>
        /// The page leaves the back button to the platform.
        /// </summary>
        public Task<bool> HandleBackButton()
        {
            return Task.FromResult(false);
        }

        protected override void OnAppearing()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            SetSourceOfTruth();

            // The shared view model instance is bound on every appearance.
            BindingContext = PassportParkDetailVM.Instance;

            // The spinner animation and the data sync are both queued to the main thread after
            // this method returns.
            Device.BeginInvokeOnMainThread(() =>
            {
                ShowLoadingOverlay();
                RunSyncParksData();
            });
        }


        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
        }

        private void SetSourceOfTruth()
        {
        }

        private void ShowLoadingOverlay()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                LoadingOverlay.IsVisible = true;
				
				// Coming from a passport card, the overlay finishes a short progress animation and
				// then hides. Otherwise the overlay is hidden by RunLoadingProgress after the
				// stored delay.
				if (NavigatingFromPassportCard == true)
				{
					await LoadingProgress.ProgressTo(0.75, 200, Easing.CubicOut);
					await LoadingProgress.ProgressTo(1.0, 100, Easing.CubicOut);
					await Task.Delay(TimeSpan.FromMilliseconds(50));
					LoadingOverlay.IsVisible = false;
				} else {
					RunLoadingProgress();

					await ViewMap.ScaleTo(0.90f, 100, Easing.CubicOut);
					await ViewMap.ScaleTo(1.0f, 100, Easing.CubicOut);

				}

            });
        }

        private void RunLoadingProgress()
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                await LoadingProgress.ProgressTo(0.75, 400, Easing.CubicOut);
                await LoadingProgress.ProgressTo(1.0, 20, Easing.CubicOut);
                // force a delay and update the value of the default parkd detail view.
                // this solves issues of the park detail page appear to be loading, then updating to the value of the selected park.
                await Task.Delay((int)Preferences.Get(DS.PreferenceFileKeys.ParkDetailPageLoadDelay, 350.0));
                LoadingOverlay.IsVisible = false;
            });
        }

		private void RunSyncParksData()
		{
			Device.BeginInvokeOnMainThread(async () =>
			{
				// Yielding lets the spinner animation start before the sync begins.
				if (NavigatingFromPassportCard == false)
				{
					await Task.Yield();
				}

				// While a tour is active, the server check is skipped entirely.
				if ((Preferences.Get(DS.PreferenceFileKeys.ActiveTour, false) == true))
				{
					Console.WriteLine("Skipping state office data check.");
					return;
				}

				// The parks come from the web API when none are stored yet.
				if (App.Connection.Table<Data.Models.Parks>().Count() == 0)
				{
					try
					{
						await this.LoadingProgress.ProgressTo(1.0, 20, Easing.CubicOut);
						// Any failure leaves the locally stored park data in use.
						await App.GeneralSync.SyncAll(new System.Threading.CancellationTokenSource());
					}
					catch (Exception)
					{
						Console.WriteLine("Failed to sync with server - using default data.");
					}
				}
			});
		}

		private void SetDevicePlatformData()
        {
            switch (Device.RuntimePlatform)
            {
                // Android links under "State", iOS leaves the current link unchanged, and other
                // platforms link under "Park".
                case Device.Android:
                    PassportParkDetailVM.Instance.SourceOfTruth = $"www.outdoors.example/Home/State/{PassportParkDetailVM.Instance.CurrentPark.Tag}";
                    break;
                case Device.iOS:
                    break;
                default:
                    PassportParkDetailVM.Instance.SourceOfTruth = $"www.outdoors.example/Home/Park/{PassportParkDetailVM.Instance.CurrentPark.Tag}";
                    break;
            }

        }
    }
}
