using System.Threading.Tasks;
using calsato.DS;
using calsato.Data.Models;
using calsato.Data.Repository;
using Xamarin.Forms;

namespace calsato.Services
{
    /// <summary>
    /// The messages' pictures: each stored notification's image (sent inline with the message) is
    /// kept as a file in the cache, for the message page to show.
    /// </summary>
    public static class BackgroundImageService
    {
        public static Task GetImages()
        {
            var files = DependencyService.Get<IFileService>();
            var notifications = NotificationRepo.GetNotifications(App.Connection);
            return Task.Run(() =>
            {
                foreach (var notification in notifications)
                    if (notification.Image != null)
                        files.SaveFile(FileName(notification), notification.Image);
            });
        }

        /// <summary>
        /// The file of a notification's image; null when it has none.
        /// </summary>
        public static ImageSource ImageOf(Notification notification)
        {
            var path = DependencyService.Get<IFileService>().GetLocalFilePath(FileName(notification));
            return System.IO.File.Exists(path) ? ImageSource.FromFile(path) : null;
        }

        static string FileName(Notification notification) => "notification-" + notification.Id;
    }
}
