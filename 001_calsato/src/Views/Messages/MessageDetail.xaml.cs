/*
 * Shows one notification. When the binding context is set to a MessageDetailVM, the page hides
 * ParkMessage and appends a themed label filled from the notification's message by
 * AppUtils.ParseHtml.
 */
using calsato.Data.ViewModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Views.Messages
{
    public partial class MessageDetail : ContentPage
    {
        public MessageDetail()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
        }

        protected override void OnBindingContextChanged()
        {
            // The base passes the context on to the page's bindings.
            base.OnBindingContextChanged();
            ParkMessage.IsVisible = false;
            // Runs on every binding context change and adds one more label each time. The cast
            // below throws if the context is not a MessageDetailVM.
            Label detailMessage = new Label();
            detailMessage.TextColor = Utilities.AppUtils.AppActions.CurrentTheme.Text;
            Utilities.AppUtils.ParseHtml(((MessageDetailVM) BindingContext).Notification.Message, ref detailMessage);
            MessageObject.Children.Add(detailMessage);
        }
    }
}
