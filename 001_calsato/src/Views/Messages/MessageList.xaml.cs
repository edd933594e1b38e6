/*
 * Message list page. It creates a MessageListVM with the page's Navigation, then initialises and
 * refreshes it. It subscribes to that view model's "Details" message to push a MessageDetail page
 * for the chosen notification, with a background image from BackgroundImageService.
 */
using calsato.Data.Models;
using calsato.Data.ViewModel;
using calsato.Services;
using Xamarin.Forms;

namespace calsato.Views.Messages
{
    public partial class MessageList
    {
        public MessageList()
        {
            InitializeComponent();
            var vm = new MessageListVM { Navigation = Navigation };
            BindingContext = vm;
            vm.Init();
            // The last argument limits the subscription to messages sent by this vm, so other
            // MessageListVM instances do not open pages here.
            vm.RefreshList();
            // The list's "Details" opens the message on its own page.
            MessagingCenter.Subscribe<MessageListVM, Notification>(this, "Details", async (sender, notification) =>
                await Navigation.PushAsync(new MessageDetail
                {
                    BindingContext = new MessageDetailVM { Navigation = Navigation, Notification = notification, ImageSource = BackgroundImageService.ImageOf(notification) }
                }), vm);
        }

        protected override void OnAppearing()
        {
        }
    }
}
