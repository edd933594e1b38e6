using System;
using calsato.Data;
using calsato.Data.Models;
using calsato.Data.ViewModel;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Utility
{
    /// <summary>
    /// Posts MessageSyncMessage notices on the MessageListVM channel. Subscribers tell the two kinds
    /// apart by which flag is set.
    /// </summary>
    public class MessageHelper
    {
        // should have message; either with new text or new text with notification
        public MessageHelper()
        {
        }

        #region Notification Arrived
        /// <summary>
        /// The id of the notification that arrived last; null until one arrives.
        /// </summary>
        public int? NotificationId { get; set; }

        /// <summary>
        /// Raised when a push notification arrives, with its text.
        /// </summary>
        public event Action<MessageHelper, string> NotificationArrived;

        /// <summary>
        /// The platform calls this when a push notification arrives: its id is kept and the
        /// listeners are told.
        /// </summary>
        public void OnNotificationArrived(int? notificationId, string info)
        {
            NotificationId = notificationId;
            NotificationArrived?.Invoke(this, info);
        }
        #endregion

        #region Update Counts
        public void SendMessagesSyncedMessage()
        {
            MessageSyncMessage settingsModel = new MessageSyncMessage() { IndicateMessageSynced = true };

            // Send failures are logged rather than thrown, so the calling UI code continues.
            try {
                MessagingCenter.Send(settingsModel, Channel.MessageListVM);
            } catch (Exception ex) {
                Logger.Error(Channel.MessageHelper, "MessageHelper.SendMessagesSyncedMessage(): Threw an exception {0}", ex);
            }
        }

        public void SendMessagesCountUpdate()
        {
            MessageSyncMessage settingsModel = new MessageSyncMessage() { RefreshMessageData = true };

            try {
                MessagingCenter.Send(settingsModel, Channel.MessageListVM);
            } catch (Exception ex) {
                Logger.Error(Channel.MessageHelper, "MessageHelper.SendMessagesCountUpdate(): Threw an exception {0}", ex);
            }
        }
        #endregion //Update Method
    } // Class MessageHelper
} // namespace calsato.Utility
