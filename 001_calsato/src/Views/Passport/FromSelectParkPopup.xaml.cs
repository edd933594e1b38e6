/*
 * Opens the check-in day select for a chosen park: the park, a from-park flag and the day go into
 * CrossHelper's shared state before the PassportDaySelectVM is made and initialised, and a date
 * picked later goes to the view model's DateChosen command.
 */
using System;
using calsato.Data.ViewModel;
using calsato.Data.ViewModel.Misc;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Passport
{
    /// <summary>
    /// The check-in's day select (PassportDaySelectVM) for the park chosen; today unless the item
    /// brings a day.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FromSelectParkPopup : ContentPage
    {
        public FromSelectParkPopup(ParkSelectItem item)
        {
            InitializeComponent();
            CrossHelper.CheckedinPark = item.Item;
            CrossHelper.CheckinFromPark = true;
            // An item with no SelectedDate checks in for today's date.
            CrossHelper.CheckinDate = item.SelectedDate ?? DateTime.Today;
            ParkLabel.Text = item.Title;
            var viewModel = new PassportDaySelectVM();
            viewModel.Init();
            viewModel.Refresh();
            BindingContext = viewModel;
        }

        private void OnDateSelected(object sender, DateChangedEventArgs e)
        {
            var viewModel = (PassportDaySelectVM)BindingContext;
            // SelectedDay holds the new date before the command runs with that same date.
            viewModel.SelectedDay = e.NewDate;
            viewModel.DateChosen.Execute(e.NewDate);
        }
    }
}
