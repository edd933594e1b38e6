using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class ParkIdToTabIndexConverter : IValueConverter
    {
        string TAG { get; } = "ParkIdToTabIndexConverter: ";

        /// <summary>
        /// Public parameterless constructor lets XAML create this converter as a resource.
        /// </summary>
        public ParkIdToTabIndexConverter()
        {
        }
    }
}
