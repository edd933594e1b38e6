// Stand-in for Plugin.Messaging (not served here): only the members calsato calls. An email is
// handed to the device's composer (Xamarin.Essentials Email.ComposeAsync), a phone call to its
// dialer (Xamarin.Essentials PhoneDialer.Open).
using System.Collections.Generic;
using Xamarin.Essentials;

namespace Plugin.Messaging
{
    public static class CrossMessaging
    {
        public static Messaging Current { get; } = new Messaging();
    }

    public class Messaging
    {
        public EmailTask EmailMessenger { get; } = new EmailTask();

        public PhoneCallTask PhoneDialer { get; } = new PhoneCallTask();
    }

    public interface IEmailMessage
    {
        List<string> Recipients { get; }

        string Subject { get; }
    }

    public class EmailMessageBuilder
    {
        readonly EmailMessage message = new EmailMessage();

        public EmailMessageBuilder To(string to)
        {
            message.Recipients.Add(to);
            return this;
        }

        public EmailMessageBuilder Subject(string subject)
        {
            message.Subject = subject;
            return this;
        }

        public IEmailMessage Build()
        {
            return message;
        }

        class EmailMessage : IEmailMessage
        {
            public List<string> Recipients { get; } = new List<string>();

            public string Subject { get; set; }
        }
    }

    public class EmailTask
    {
        /// <summary>
        /// Fixed true in this stub, where the plugin checks the device can send email.
        /// </summary>
        public bool CanSendEmail => true;

        public void SendEmail(IEmailMessage email)
        {
            _ = Email.ComposeAsync(new Xamarin.Essentials.EmailMessage { Subject = email.Subject, To = email.Recipients });
        }
    }

    public class PhoneCallTask
    {
        /// <summary>
        /// Fixed true here; the plugin checks the device.
        /// </summary>
        public bool CanMakePhoneCall => true;

        /// <summary>
        /// The name is ignored in this stub.
        /// </summary>
        public void MakePhoneCall(string number, string name = null)
        {
            PhoneDialer.Open(number);
        }
    }
}
