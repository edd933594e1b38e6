// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// There is no share sheet here: each request is recorded in DeviceRequests as "share TEXT",
    /// followed by " [TITLE]" when the request has a title.
    /// </summary>
    public static class Share
    {
        public static Task RequestAsync(ShareTextRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException(nameof(request));
            }
            if (string.IsNullOrEmpty(request.Text))
            {
                throw new ArgumentException("The Text is invalid. Make sure to include it in the request.", nameof(request));
            }

            DeviceRequests.Record("share", string.IsNullOrEmpty(request.Title) ? request.Text : request.Text + " [" + request.Title + "]");
            return Task.CompletedTask;
        }
    }

    public abstract class ShareRequestBase
    {
        protected ShareRequestBase()
        {
        }

        public string Title { get; set; }
    }

    public class ShareTextRequest : ShareRequestBase
    {
        public ShareTextRequest(string text, string title)
        {
            Text = text;
            Title = title;
        }

        public string Text { get; set; }
    }
}
