// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine.
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    /// <summary>
    /// There is no mail app here: each request is recorded in DeviceRequests as
    /// "email TO subject=SUBJECT".
    /// </summary>
    public static class Email
    {
        public static Task ComposeAsync(string subject, string body, params string[] to)
        {
            DeviceRequests.Record("email", string.Join(",", to ?? new string[0]) + " subject=" + subject);
            return Task.CompletedTask;
        }
    }
}
