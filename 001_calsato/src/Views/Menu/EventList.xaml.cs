using System;
using calsato.Data.Models;
using calsato.Data.ViewModel;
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
        /// The park's events, loaded as the park is set.
        /// </summary>
        public EventList(Parks park)
        {
            InitializeComponent();
            BindingContext = new EventListVM { Park = park };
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
                // Go to Event Details page
                ((EventListVM) BindingContext).DetailCommand.Execute(e.CurrentSelection[0]);
            }
        }
    }
}
