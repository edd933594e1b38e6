using System;
using calsato.Data.Models;
using calsato.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Views.Menu
{
    public partial class EventList : ContentPage
    {
        public EventList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The park argument is not used.
        /// </summary>
        public EventList(Parks park)
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
        }

        // Handles the a click event for the list view items.
        private async void CollectionView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.CurrentSelection.Count > 0)
            {
                ((CollectionView) sender).SelectedItem = null;
                // Details open only when a current location is set; otherwise the tap does
                // nothing.
                if (the.IsCurrentLocation)
                {
                    // Go to Event Details page
                    await the.DetailPane.Navigation.PushModalAsync(new EventDetail());
                }
            }
        }
    }
}
