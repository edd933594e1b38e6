/*
 * A modal for a visit's note: the NotesEntryVM starts from the passport's park name and notes, and
 * the page closes itself when that view model sends "Save/Close".
 */
using calsato.Data.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Views.Passport
{
    /// <summary>
    /// A visit's note (NotesEntryVM); it closes on the view model's "Save/Close".
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class QuickNotePopup : ContentPage
    {
        public QuickNotePopup(Data.Models.Passport passport)
        {
            InitializeComponent();
            BindingContext = new NotesEntryVM { Passport = passport, Name = passport.ParkName, Notes = passport.Notes };
            MessagingCenter.Subscribe<NotesEntryVM, string>(this, "Save/Close", async (sender, result) =>
            {
                // Unsubscribed before popping, so the closed page gets no further Save/Close
                // messages.
                MessagingCenter.Unsubscribe<NotesEntryVM, string>(this, "Save/Close");
                await Navigation.PopModalAsync();
            });
        }
    }
}
