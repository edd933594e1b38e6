/*
 * One-way binding converter from a download status code to an image loaded by file name through
 * ImageSource.FromFile.
 */
using System;
using System.Globalization;
using calsato.Data.Models;
using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class DownloadStatusImgConverter : IValueConverter
    {

        string TAG { get; } = "DownloadStatusImgConverter: ";

        public DownloadStatusImgConverter()
        {
        }

        /// <summary>
        /// Downloads.Status to the image that shows it: download, downloaded, downloading or web
        /// only. Any other value gives no image.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-int value counts as 0, so it shows whichever image matches status 0,
            // or none if no status constant equals 0.
            var status = value as int? ?? 0;
            var file = status == Downloads.STATUS_NOT_DOWNLOADED ? "download_icon"
                : status == Downloads.STATUS_DOWNLOADED ? "downloaded_icon"
                : status == Downloads.STATUS_DOWNLOADING ? "downloading_icon"
                : status == Downloads.STATUS_WEB_ONLY ? "web_icon" : null;
            // A null result gives the binding no image source, rather than an image built from a
            // missing file name.
            return file == null ? null : ImageSource.FromFile(file);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
