/*
 * Code-behind for a park's detail page. Each time it appears, it writes the current park's
 * source-of-truth address, points the embedded map at a web map centred on the park, and restarts
 * the image carousel timer. While the user scrolls, it recolours the sub-navigation and the park
 * card and queues a height update and a map rebuild. The current park comes from the shared
 * PassportParkDetailVM instance, not from the page's binding context.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using calsato.Data.ViewModel;
using Microsoft.AppCenter.Crashes;
using Xamarin.Forms.PancakeView;

using System.Threading;

namespace calsato.Views {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ParkDetail : ContentPage, DS.IBackButtonHandler {

		/// <summary>
		/// The image carousel's auto-slide interval in milliseconds when none is stored.
		/// </summary>
		private const int DefaultCarouselInterval = 5000;

		public ParkDetail() {
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
		}

		/// <summary>
		/// The detail of the view model's park (ParkDetailPage), filled from the park as it opens.
		/// </summary>
		public ParkDetail(ParkDetailViewModel viewModel) : this() {
			// Load runs before the assignment, so bindings are applied to an already loaded view
			// model.
			viewModel.Load();
			BindingContext = viewModel;
		}

		/// <summary>
		/// The page leaves the back button to the platform.
		/// </summary>
		public Task<bool> HandleBackButton() {
			return Task.FromResult(false);
		}

		protected override void OnAppearing() {
			SetSourceOfTruth();
			RebuildMap();
			// Setting 0 first means the stored value is always a change from the current one, even
			// when the two are equal; with nothing stored, the interval is 5000.
			ImageryCarousel.UpdateInterval = 0; ImageryCarousel.UpdateInterval = Preferences.Get(DS.PreferenceFileKeys.ParkImageAutoSlide, DefaultCarouselInterval);
			VisitorOverview.UpdateHeight(relayout: true);
		}

		protected override void OnBindingContextChanged() {
			base.OnBindingContextChanged();
			// Only a ParkDetailViewModel context, never null or another type, gets its description
			// wrapped, and the wrapping repeats on every context change.
			if (!(BindingContext is ParkDetailViewModel _)) { return; }

			Description.Text = VisitorOverview.WrapText(Description.Text);
		}

		private void SetSourceOfTruth() {
			if (PassportParkDetailVM.Instance.CurrentPark.IsStateOrNaturalOrRecreationArea) {
				PassportParkDetailVM.Instance.SourceOfTruth = $"www.outdoors.example/state-parks/{PassportParkDetailVM.Instance.CurrentPark.Tag}";
			} else {
				PassportParkDetailVM.Instance.SourceOfTruth = $"www.outdoors.example/parks/{PassportParkDetailVM.Instance.CurrentPark.Tag}";
			}
		}

		private void RebuildMap() {
			var uuid = Preferences.Get(DS.PreferenceFileKeys.WebmapUuid, "WEBMAP_ID_PLACEHOLDER");
			var centroid = PassportParkDetailVM.Instance.CurrentPark.GetCentroidStr();
			// The zoom is fixed; only the map id from preferences and the park centroid vary.
			var lod = 9;
			var parkPath = PassportParkDetailVM.Instance.CurrentPark.IsStateOrNaturalOrRecreationArea ? "state-parks" : "parks";

			var uri = $"https://www.outdoors.example/landwater/land/maps/webmaptx/index.html?mapid={uuid}&center={centroid}&zoom={lod}&widget=search,layers&park={parkPath}";
			Map.Source = uri;
		}

		private void OnScrollViewPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
			if (e.PropertyName != nameof(ParkDetailScroll.ScrollY)) { return; }

			var yPos = ParkDetailScroll.ScrollY;
			UpdateSubNavTitles(yPosition: yPos);

			CancellationTokenSource cts = new CancellationTokenSource();
			try {
				// The work is queued on the main thread and not awaited, so the catch sees only
				// exceptions thrown while queuing; failures inside the lambda stay in the returned
				// task.
				Device.InvokeOnMainThreadAsync(() => { VisitorOverview.UpdateHeight(); cts.Cancel(); });
			} catch (Exception x) {
				Crashes.TrackError(x);
			}

			if (!cts.IsCancellationRequested) {
				cts.CancelAfter(millisecondsDelay: 500);
			}
			try {
				Device.InvokeOnMainThreadAsync(() => RebuildMap());
			} catch (Exception x) {
				Crashes.TrackError(x);
			}
		}
		
		private void UpdateSubNavTitles(double yPosition) {
			// The range runs from ImageryCarousel.Y to its Height, and & evaluates both
			// comparisons.
			var validYPosition = (yPosition >= ImageryCarousel.Y & yPosition <= ImageryCarousel.Height);

			if (validYPosition == true)  //If we're on the carousel, translate opacity
			{
				// Each channel blends white and #222831 geometrically. With Y 0, Height 300 and
				// yPosition 150, the fraction is 0.5 and red becomes sqrt(1 × 0.133) ≈ 0.36. Alpha
				// stays 1, since both colours are opaque.
				var carouselPercentagePassed = (yPosition - ImageryCarousel.Y) / ImageryCarousel.Height;

				var colorBase = Color.FromHex("#ffffff");
				var colorRaw = Color.FromHex("#222831");

                var translatedColor = Color.FromRgba
                  (
                    Math.Pow(colorBase.R, 1 - carouselPercentagePassed) * Math.Pow(colorRaw.R, carouselPercentagePassed)
                  , Math.Pow(colorBase.G, 1 - carouselPercentagePassed) * Math.Pow(colorRaw.G, carouselPercentagePassed)
                  , Math.Pow(colorBase.B, 1 - carouselPercentagePassed) * Math.Pow(colorRaw.B, carouselPercentagePassed)
                  , Math.Pow(colorBase.A, 1 - carouselPercentagePassed) * Math.Pow(colorRaw.A, carouselPercentagePassed)
                  );

                SubNavCarousel.BackgroundColor = translatedColor;
			} else {
				// Outside the range, a position at or past Y (that is, beyond Height) gives the
				// dark colour, and a position above Y gives white.
				if (ImageryCarousel.Y - yPosition <= 0) {
					SubNavCarousel.BackgroundColor = Color.FromHex("#222831"); //bottom state
				} else {
					SubNavCarousel.BackgroundColor = Color.FromHex("#ffffff"); //top state
				}
			}

			/* Bring the park card to the top based on a fraction of the header's height. */
			const int PARK_CARD_DEPTH = 22;
			const int NAV_BAR_HEIGHT = 40;
			// The card takes its solid look 62 units before the header's bottom: with header Y 0
			// and Height 300, that means past 238.
			if (yPosition > ((DetailsHeader.Y + DetailsHeader.Height) - (NAV_BAR_HEIGHT + PARK_CARD_DEPTH))) {
				StateParkCard.BackgroundColor = Color.White;
				StateParkTitle.TextColor = Color.FromHex("#222831");
				StateParkCard.BorderColor = Color.FromHex("#c4c4c4");
			} else {
				StateParkCard.BackgroundColor = Color.Transparent;
				StateParkTitle.TextColor = Color.White;
				StateParkCard.BorderColor = Color.Transparent;
			}

			/* Sub navigation titles depend on the position and on whether the park has a location item */
			const int ACTION_BAR_DEPTH = -40;
			// Subtracting the negative depth puts the threshold 40 below the action bar, so with
			// its Y at 500 the titles turn white from 540. Without a location item, the location
			// title stays transparent in both states.
			if (yPosition >= (StateParkActionBar.Y - ACTION_BAR_DEPTH)) {
				SubNavLocation.TextColor = PassportParkDetailVM.Instance.CurrentPark.HasLocationItem ? Color.White : Color.Transparent;
				SubNavDetails.TextColor = Color.White;
				SubNavSocial.TextColor = Color.White;
				SubNavOverview.TextColor = Color.White;
			} else {
				SubNavLocation.TextColor = PassportParkDetailVM.Instance.CurrentPark.HasLocationItem ? Color.FromHex("#222831") : Color.Transparent;
				SubNavDetails.TextColor = Color.FromHex("#222831");
				SubNavSocial.TextColor = Color.FromHex("#222831");
				SubNavOverview.TextColor = Color.FromHex("#222831");
			}
		}

		private async void OnOverviewClicked(object sender, EventArgs args) {
			await ParkDetailScroll.ScrollToAsync(VisitorOverview, ScrollToPosition.Center, true);
		}

		private async void OnLocationClicked(object sender, EventArgs args) {

			if (PassportParkDetailVM.Instance.CurrentPark.HasLocationItem) {

				// The second scroll starts from where the first ended, leaving the location
				// section about 50 units below the top.
				await ParkDetailScroll.ScrollToAsync(VisitorLocation, ScrollToPosition.Start, true);
				await ParkDetailScroll.ScrollToAsync(0, ParkDetailScroll.ScrollY - 50, true);
				await Task.Delay(25);
				await Task.Yield();
			}
		}

		private async void OnDetailsClicked(object sender, EventArgs args) {
			await ParkDetailScroll.ScrollToAsync(VisitorDetails, ScrollToPosition.Center, true);
		}

		private async void OnSocialClicked(object sender, EventArgs args) {
			await ParkDetailScroll.ScrollToAsync(VisitorSocial, ScrollToPosition.Center, true);
		}
	}
}
