using Xamarin.Forms;

namespace calsato.Converters
{
    public partial class UriToHostConverter : IValueConverter
    {
        /// <summary>
        /// Public parameterless constructor lets XAML create this converter as a resource.
        /// </summary>
        public UriToHostConverter() { }
    }
}
