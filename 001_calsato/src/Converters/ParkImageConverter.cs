using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class ParkImageConverter : IValueConverter
    {
        string TAG { get; } = "ParkImageConverter";
        
        /// <summary>
        /// Public parameterless constructor lets XAML create this converter as a resource.
        /// </summary>
        public ParkImageConverter()
        {

        }
    }
}
