using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Views.Menu
{
    public partial class EventDates : ContentPage
    {
        public EventDates()
        {
            InitializeComponent();
        }

        public List<String> RecurringDates 
        { 
            set
            {
                // The value passed in is never used; only a theme colour is read.
                Color color = (Color)Application.Current.Resources["Secondary"];
            }
        }

        private void Back()
        {
            Navigation.PopModalAsync();
        }
    }
}
