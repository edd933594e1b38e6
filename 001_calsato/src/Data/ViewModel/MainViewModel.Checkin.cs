using System;
using System.Collections.ObjectModel;
using calsato.Data.Models;
using calsato.Data.ViewModel.Misc;
using calsato.Views.Passport;
using calsato.Views.Tabbed;
using Xamarin.Forms;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// Where the check-in's pickers go, over the page shown (AppShell.Current).
    /// </summary>
    public partial class MainViewModel
    {
        /// <summary>
        /// The check-in page (PassportParkSelect), in place of the picker shown.
        /// </summary>
        public async void GoToCheckin(string parkId)
        {
            await AppShell.Current.Navigation.PopModalAsync();
            await AppShell.Current.Navigation.PushModalAsync(new PassportParkSelect());
        }

        /// <summary>
        /// The day select's Continue: the day select closes and the check-in of the park goes
        /// on with the day chosen (PassportParkSelectVM's Continue).
        /// </summary>
        public async void GoToCheckinDetails(string parkId)
        {
            await AppShell.Current.Navigation.PopModalAsync();
            var park = CrossHelper.Current.Database.GetParkByCode(parkId);
            var select = new PassportParkSelectVM { Parks = new ObservableCollection<Parks> { park } };
            select.SelectedPark = park.DisplayName;
            select.SelectedDay = CrossHelper.CheckinDate;
            select.ContinueCommand.Execute(null);
        }

        /// <summary>
        /// Back from the combo picker (NoNetworkCheckinAlert).
        /// </summary>
        public async void GoToCombo()
        {
            await AppShell.Current.Navigation.PopModalAsync();
        }

        /// <summary>
        /// All the parks to check in to: the check-in page.
        /// </summary>
        public void GoToParkList()
        {
            Device.BeginInvokeOnMainThread(async () => await AppShell.Current.Navigation.PushModalAsync(new PassportParkSelect()));
        }

        /// <summary>
        /// The day select for the checked-in park, on the day (MM/dd/yyyy).
        /// </summary>
        public void GoToDaySelect(string day)
        {
            var item = new ParkSelectItem { Title = CrossHelper.CheckedinPark.DisplayName, Item = CrossHelper.CheckedinPark, SelectedDate = DateTime.ParseExact(day, "MM/dd/yyyy", null) };
            Device.BeginInvokeOnMainThread(async () => await AppShell.Current.Navigation.PushModalAsync(new FromSelectParkPopup(item)));
        }

        /// <summary>
        /// A park's detail (TabMap.GotoDetail), without the day and passport mode: the day is the
        /// combo picker's text (e.g. today's name), not a date. Nothing sends a park on
        /// Channel.PassportParkSelectVM, so no check-in reaches this.
        /// </summary>
        public async void ShowParkDetails(Parks park, string day, bool passportMode)
        {
            await TabMap.GotoDetail(park);
        }
    }
}
