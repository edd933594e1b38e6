using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class IntToMonthConverter : IValueConverter
    {
        string TAG { get; } = "IntToMonthConverter: ";

        /// <summary>
        /// Public parameterless constructor lets XAML create this converter as a resource.
        /// </summary>
        public IntToMonthConverter()
        {
        }
    }
}
