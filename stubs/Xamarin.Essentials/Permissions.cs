// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Permissions
    {
        public static Task<PermissionStatus> CheckStatusAsync<TPermission>()
            where TPermission : BasePermission, new()
        {
            return new TPermission().CheckStatusAsync();
        }

        public static Task<PermissionStatus> RequestAsync<TPermission>()
            where TPermission : BasePermission, new()
        {
            return new TPermission().RequestAsync();
        }

        public static bool ShouldShowRationale<TPermission>()
            where TPermission : BasePermission, new()
        {
            return new TPermission().ShouldShowRationale();
        }

        public abstract class BasePermission
        {
            public BasePermission()
            {
            }

            public abstract Task<PermissionStatus> CheckStatusAsync();

            public abstract Task<PermissionStatus> RequestAsync();

            public abstract void EnsureDeclared();

            public abstract bool ShouldShowRationale();
        }

        /// <summary>
        /// The host has no permission system, so a permission is granted unless its class says
        /// otherwise. No one can be asked, so a request gives the current status, and a rationale
        /// is due only when that status is Denied.
        /// </summary>
        public class BasePlatformPermission : BasePermission
        {
            public override Task<PermissionStatus> CheckStatusAsync()
            {
                return Task.FromResult(HostStatus());
            }

            public override Task<PermissionStatus> RequestAsync()
            {
                return CheckStatusAsync();
            }

            public override void EnsureDeclared()
            {
            }

            public override bool ShouldShowRationale()
            {
                return HostStatus() == PermissionStatus.Denied;
            }

            internal virtual PermissionStatus HostStatus()
            {
                return PermissionStatus.Granted;
            }
        }

        /// <summary>
        /// Status comes from CALSATO_LOCATION_PERMISSION, read on every call: a PermissionStatus
        /// name such as "denied" (any case). Unset or unknown means Granted.
        /// </summary>
        public class LocationWhenInUse : BasePlatformPermission
        {
            internal override PermissionStatus HostStatus()
            {
                var setting = Environment.GetEnvironmentVariable("CALSATO_LOCATION_PERMISSION");
                PermissionStatus status;
                if (!string.IsNullOrWhiteSpace(setting)
                    && Enum.TryParse(setting.Trim(), true, out status)
                    && Enum.IsDefined(typeof(PermissionStatus), status))
                {
                    return status;
                }
                return PermissionStatus.Granted;
            }
        }
    }

    public enum PermissionStatus
    {
        Unknown = 0,
        Denied = 1,
        Disabled = 2,
        Granted = 3,
        Restricted = 4
    }
}
