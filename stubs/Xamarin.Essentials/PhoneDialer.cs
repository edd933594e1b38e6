// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine.
using System;

namespace Xamarin.Essentials
{
    /// <summary>
    /// There is no phone here: each call is recorded in DeviceRequests as "phone NUMBER".
    /// </summary>
    public static class PhoneDialer
    {
        public static void Open(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
            {
                throw new ArgumentNullException(nameof(number));
            }

            DeviceRequests.Record("phone", number);
        }
    }
}
