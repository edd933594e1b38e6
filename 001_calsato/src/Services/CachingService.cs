using calsato.Data.Models;
using calsato.Data.ViewModel;
using calsato.Utility;
using Xamarin.Forms;

namespace calsato.Services
{
    /// <summary>
    /// Keeps view models over stored data up to date: a registered message list reads its
    /// messages again when MessageHelper says they were synced or their count changed.
    /// </summary>
    public static class CachingService
    {
        public static void Register(MessageListVM viewModel)
        {
            MessagingCenter.Unsubscribe<MessageSyncMessage>(viewModel, Channel.MessageListVM);
            MessagingCenter.Subscribe<MessageSyncMessage>(viewModel, Channel.MessageListVM,
                settings => Device.BeginInvokeOnMainThread(viewModel.RefreshList));
        }
    }
}
