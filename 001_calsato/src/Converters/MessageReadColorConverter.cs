/*
 * Two-way binding converter between a read flag and a text colour.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class MessageReadColorConverter : IValueConverter
    {
        string TAG { get; } = "MessageReadColorConverter";

        public MessageReadColorConverter()
        {
        }

        static readonly Color READ = Color.Gray;
        static readonly Color UNREAD = Color.FromHex("#222831");

        /// <summary>
        /// Notification.MessageRead to the message's text colour: grey once read, dark while unread.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed true gives READ; false, null or any non-bool value gives UNREAD.
            return value is bool read && read ? READ : UNREAD;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns true only for a Color equal to READ, so any other colour reads back as
            // unread.
            return value is Color color && color == READ;
        }
    }
}
