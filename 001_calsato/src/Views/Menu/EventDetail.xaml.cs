using Acr.UserDialogs;
using calsato.Data.Models;
using calsato.Utilities;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Views.Menu
{
    public partial class EventDetail
    {
        /// <summary>
        /// Opened modally from EventList when a current location is set.
        /// </summary>
        public EventDetail()
        {
            InitializeComponent();
        }
    }
}
