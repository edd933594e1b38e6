using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Acr.UserDialogs;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using calsato.Data.Models;
using calsato.Data.Repository;
using calsato.Data.ViewModel.Base;
using calsato.Services;
using calsato.Utility;
using calsato.Views;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// Edits and saves the notes for one passport, online when possible.
    /// </summary>
    public class NotesEntryVM : ViewModelBase
    {
        private string TAG => this.GetTag();

        private Passport _passport;
        public Passport Passport
        {
            get => _passport;
            set => SetProperty(ref _passport, value);
        }

        private string _name;
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        private string _notes;
        public string Notes
        {
            get => _notes;
            set => SetProperty(ref _notes, value);
        }

        // Commands to be bound to
        public ICommand CloseCommand { get; }
        public ICommand SaveCommand { get; }

        public NotesEntryVM()
        {
            SaveCommand = new Command(Save);
            CloseCommand = new Command(Close);
        }

        #region ----------- Methods --------------
        public void Init()
        {
            
        }

        public void Refresh()
        {
            
        }
        #endregion

        #region -------------- Commands -----------------
        /// <summary>
        /// Notes are saved locally only after the online update succeeds; offline or failed saves
        /// only report Offline_Save.
        /// </summary>
        private async void Save()
        {
            // Create result string
            var result = string.Empty;

            // Check if device is connected  to the internet
            var current = Xamarin.Essentials.Connectivity.NetworkAccess;
            // Without full internet access the API is not called at all.
            if (current != Xamarin.Essentials.NetworkAccess.Internet)
            {
                // Alert the user to the lack of internet connection
                await Application.Current.MainPage.DisplayAlert(AppResource.No_Internet_Title, AppResource.No_Internet_Message_Passport, AppResource.Ok);

                // Set the notes data
                result = AppResource.Offline_Save;
            }
            else
            {
                // Show the Progress Dialog
                var popup = UserDialogs.Instance.Loading(Constants.SAVE_NOTE_TITLE, null, null, true, MaskType.Black);

                var context = App.UserContext;

                // Call the API (PassportRS, signed out the local repository) with the new notes
                Passport.Notes = Notes;
                var calsatoResult = await App.PassportRS.SavePassportAsync(Passport, context);

                // Close the Popup
                popup.Hide();

                if (!calsatoResult.Success)
                {
                    // Alert the user to the problem
                    await Application.Current.MainPage.DisplayAlert(AppResource.Error_Label, AppResource.Notes_Save_Error, AppResource.Ok);

                    // Set the notes data
                    result = AppResource.Offline_Save;
                }
                else
                {
                    // Save the notes locally
                    PassportRepo.SavePassport(Passport);
                    // Also updates the bound instance so the open page shows the saved notes.
                    Passport.Notes = Notes;
                    result = AppResource.Online_Save;

                    // Alert the user of successful save
                    await Application.Current.MainPage.DisplayAlert(AppResource.Notes_Alert_Title, AppResource.Notes_Save_Success, AppResource.Ok);
                }
            }

            // Send close message to the edit detail page
            MessagingCenter.Send(this, "Save/Close", result);
        }

        private async void Close()
        {
            var popup = UserDialogs.Instance.Loading(Constants.CLOSE_NOTE_TITLE, null, null, true, MaskType.Black);

            // Send close message to the edit detail page
            MessagingCenter.Send(this, "Save/Close", "");
            popup.Hide();
        }
        #endregion
    }
}
