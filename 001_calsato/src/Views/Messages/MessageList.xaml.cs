using calsato.Data.Models;

namespace calsato.Views.Messages
{
    public partial class MessageList
    {
        public MessageList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Left empty so nothing is reloaded when the page is shown again.
        /// </summary>
        protected override void OnAppearing()
        {
        }
    }
}
