using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class ParkIdToIndexPlusOneConverter : IValueConverter
    {
        string TAG { get; } = "ParkIdToIndexPlusOneConverter";

        /// <summary>
        /// Public parameterless constructor lets XAML create this converter as a resource.
        /// </summary>
        public ParkIdToIndexPlusOneConverter()
        {
        }
    }
}
