using System;
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>
        /// The dates of a recurring event, as EventDetailVM opens it (the leading number is its
        /// kind of dialog).
        /// </summary>
        public EventDates(int kind, string title, object[] dates) : this()
        {
            Title = title;
            RecurringDates = dates.Select(d => d.ToString()).ToList();
        }

        public List<String> RecurringDates 
        { 
            set
            {
                // Each date is shown in the theme's secondary colour.
                Color color = (Color)Application.Current.Resources["Secondary"];
                foreach (var date in value)
                    Dates.Children.Add(new Label { Text = date, TextColor = color });
            }
        }

        private void Back()
        {
            Navigation.PopModalAsync();
        }
    }
}
