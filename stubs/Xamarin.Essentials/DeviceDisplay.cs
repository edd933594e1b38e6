// Stand-in for the device part of Xamarin.Essentials 1.8.1 on this machine.
using System;
using System.Globalization;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The host has no screen. CALSATO_DISPLAY can describe one as "WIDTHxHEIGHT" or
    /// "WIDTHxHEIGHT@DENSITY" in pixels, for example "1080x1920@2.75"; without it every size is 0.
    /// </summary>
    public static class DeviceDisplay
    {
        public static DisplayInfo MainDisplayInfo
        {
            get
            {
                var setting = Environment.GetEnvironmentVariable("CALSATO_DISPLAY");
                if (string.IsNullOrWhiteSpace(setting))
                {
                    return new DisplayInfo(0, 0, 0);
                }

                // Without an @DENSITY part the density is 1, while the library reports the
                // screen's own scale.
                var density = 1.0;
                var size = setting.Trim();
                var at = size.IndexOf('@');
                if (at >= 0)
                {
                    density = ParseNumber(size.Substring(at + 1), setting);
                    size = size.Substring(0, at);
                }
                var parts = size.Split('x', 'X');
                if (parts.Length != 2)
                {
                    throw new FormatException("CALSATO_DISPLAY must look like 1080x1920 or 1080x1920@2.75, not \"" + setting + "\".");
                }
                return new DisplayInfo(ParseNumber(parts[0], setting), ParseNumber(parts[1], setting), density);
            }
        }

        static double ParseNumber(string text, string setting)
        {
            double value;
            if (!double.TryParse(text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value) || value < 0)
            {
                throw new FormatException("CALSATO_DISPLAY must look like 1080x1920 or 1080x1920@2.75, not \"" + setting + "\".");
            }
            return value;
        }
    }

    /// <summary>
    /// Carries only width, height and density; the library's DisplayInfo also has orientation and
    /// rotation.
    /// </summary>
    public struct DisplayInfo
    {
        internal DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        public double Width { get; }

        public double Height { get; }

        public double Density { get; }
    }
}
