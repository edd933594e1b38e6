// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine. The app catches these
// around Geolocation, so they must exist with the same base types as the real ones.
using System;

namespace Xamarin.Essentials
{
    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException()
        {
        }

        public FeatureNotSupportedException(string message)
            : base(message)
        {
        }

        public FeatureNotSupportedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class FeatureNotEnabledException : InvalidOperationException
    {
        public FeatureNotEnabledException()
        {
        }

        public FeatureNotEnabledException(string message)
            : base(message)
        {
        }

        public FeatureNotEnabledException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class PermissionException : UnauthorizedAccessException
    {
        public PermissionException(string message)
            : base(message)
        {
        }
    }
}
