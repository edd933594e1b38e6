using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class MessageReadColorConverter : IValueConverter
    {
        string TAG { get; } = "MessageReadColorConverter";

        /// <summary>
        /// Public parameterless constructor lets XAML create this converter as a resource.
        /// </summary>
        public MessageReadColorConverter()
        {
        }
    }
}
