// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine.
using System;
using System.Runtime.InteropServices;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Describes the machine the host runs on: the platform is the operating system's name (Linux
    /// here), the model is "host".
    /// </summary>
    public static class DeviceInfo
    {
        public static string Model => "host";

        public static string VersionString => Version.ToString();

        public static Version Version => Environment.OSVersion.Version;

        /// <summary>
        /// A Windows host gets a platform named Windows here, where the library on Windows reports
        /// UWP.
        /// </summary>
        public static DevicePlatform Platform
        {
            get
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
                {
                    return DevicePlatform.Create("Linux");
                }
                if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
                {
                    return DevicePlatform.Create("macOS");
                }
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    return DevicePlatform.Create("Windows");
                }
                return DevicePlatform.Unknown;
            }
        }
    }

    public struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string devicePlatform;

        DevicePlatform(string devicePlatform)
        {
            if (devicePlatform == null)
            {
                throw new ArgumentNullException(nameof(devicePlatform));
            }
            if (devicePlatform.Length == 0)
            {
                throw new ArgumentException("Device platform must not be empty.", nameof(devicePlatform));
            }
            this.devicePlatform = devicePlatform;
        }

        /// <summary>
        /// Unknown is the only predefined platform here; the library also defines Android, iOS, UWP
        /// and others, which this stub lacks.
        /// </summary>
        public static DevicePlatform Unknown { get; } = new DevicePlatform("Unknown");

        public static DevicePlatform Create(string devicePlatform)
        {
            return new DevicePlatform(devicePlatform);
        }

        public bool Equals(DevicePlatform other)
        {
            return string.Equals(devicePlatform, other.devicePlatform);
        }

        public override bool Equals(object obj)
        {
            return obj is DevicePlatform && Equals((DevicePlatform)obj);
        }

        public override int GetHashCode()
        {
            return devicePlatform == null ? 0 : devicePlatform.GetHashCode();
        }

        public override string ToString()
        {
            return devicePlatform ?? string.Empty;
        }

        public static bool operator ==(DevicePlatform left, DevicePlatform right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(DevicePlatform left, DevicePlatform right)
        {
            return !left.Equals(right);
        }
    }
}
