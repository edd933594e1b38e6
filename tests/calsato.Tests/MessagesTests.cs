/*
 * Tests the message list page against the server's message data. OpenMessages starts a fresh
 * install, makes a NavigationPage around MessageList the main page, and returns the app, that
 * navigation page and the list's view model. The tests run the view model's Sync, Detail and
 * Delete commands and wait with EventsTests.Until, because syncing runs asynchronously. Tests that
 * add messages to AppStart.Server.Data reset it in finally, so later tests see the initial
 * messages again.
 */
using System;
using System.Linq;
using System.Threading;
using calsato.Data.Models;
using calsato.Data.ViewModel;
using calsato.Server;
using calsato.Views.Messages;
using Xamarin.Forms;
using Xunit;

namespace calsato.Tests
{
    /// <summary>
    /// The messages page over the stored notifications and their sync with the stand-in.
    /// </summary>
    public class MessagesTests
    {
        static (App app, NavigationPage nav, MessageListVM vm) OpenMessages()
        {
            AppStart.FreshInstall();
            var app = AppStart.Start();
            var nav = new NavigationPage(new MessageList());
            app.MainPage = nav;
            // The view model comes from the root page's BindingContext, so the commands act on the
            // same instance the page binds to.
            return (app, nav, (MessageListVM)nav.RootPage.BindingContext);
        }

        [Fact]
        public void MessagesAreSyncedListedNewestFirstOpenedAndDeleted()
        {
            var (app, nav, vm) = OpenMessages();
            Assert.Empty(vm.Notifications);

            vm.SyncCommand.Execute(null);
            // The server's initial data gives two notifications, listed newest first as ids 1 then
            // 3.
            EventsTests.Until(() => vm.Notifications.Count == 2);
            Assert.Equal(new[] { 1, 3 }, vm.Notifications.Select(n => n.Id));

            // Opening the second item pushes a MessageDetail, and the last label in its
            // MessageObject layout holds the message text.
            vm.DetailCommand.Execute(vm.Notifications[1]);
            var detail = Assert.IsType<MessageDetail>(nav.CurrentPage);
            Assert.Equal("Ranger programs are back this winter: see the park events.", detail.FindByName<StackLayout>("MessageObject").Children.OfType<Label>().Last().FormattedText.ToString());

            // Deleting removes the item from the list and its row from the Notification table.
            vm.DeleteCommand.Execute(vm.Notifications[0]);
            Assert.Equal(new[] { 3 }, vm.Notifications.Select(n => n.Id));
            Assert.Equal(1, App.Connection.Table<Notification>().Count());
        }

        [Fact]
        public void SyncStoresEachMessageOnceFollowsItsChangesAndLeavesExpiredOnesOut()
        {
            var (app, nav, vm) = OpenMessages();
            try
            {
                vm.SyncCommand.Execute(null);
                EventsTests.Until(() => vm.Notifications.Count == 2);
                // Id 1 comes back with new text, so the next sync must update the stored row
                // rather than add another.
                AppStart.Server.Data.AddMessage(new MessageRecord { Id = 1, CreateDate = new DateTime(2026, 12, 1, 9, 30, 0), Text = "Roads are open again." });

                vm.SyncCommand.Execute(null);
                // Waits until the first item shows the changed text.
                EventsTests.Until(() => vm.Notifications[0].Message == "Roads are open again.");

                // The table still holds only ids 1 and 3: the changed message replaced its row and
                // nothing else was stored.
                Assert.Equal(new[] { 1, 3 }, App.Connection.Table<Notification>().OrderBy(n => n.Id).Select(n => n.Id));
            }
            finally
            {
                AppStart.Server.Data.Reset();
            }
        }

        [Fact]
        public void AnArrivedNotificationIsSyncedThenOpened()
        {
            var (app, nav, vm) = OpenMessages();
            try
            {
                // The message is added on the server first, so the sync that the arrival triggers
                // can find it.
                AppStart.Server.Data.AddMessage(new MessageRecord { Id = 7, Text = "Fire danger is high today." });

                // Simulates an arriving notification with its id and text; the helper syncs and
                // then opens the detail page.
                App.MessageHelper.OnNotificationArrived(7, "Fire danger is high today.");

                EventsTests.Until(() => nav.CurrentPage is MessageDetail);
                Assert.Equal(7, ((MessageDetailVM)nav.CurrentPage.BindingContext).Notification.Id);
            }
            finally
            {
                AppStart.Server.Data.Reset();
            }
        }
    }
}
