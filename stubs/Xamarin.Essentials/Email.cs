// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// There is no mail composer here: each message is recorded in DeviceRequests as
    /// "email TO [SUBJECT]".
    /// </summary>
    public static class Email
    {
        public static Task ComposeAsync(EmailMessage message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            DeviceRequests.Record("email", string.Join(",", message.To ?? new List<string>()) + " [" + message.Subject + "]");
            return Task.CompletedTask;
        }

        public static Task ComposeAsync(string subject, string body, params string[] to)
        {
            return ComposeAsync(new EmailMessage { Subject = subject, To = new List<string>(to ?? new string[0]) });
        }
    }

    public class EmailMessage
    {
        public string Subject { get; set; }

        public List<string> To { get; set; }
    }
}
