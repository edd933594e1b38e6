using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using calsato.Utility;
namespace calsato
{
    [ContentProperty("Source")]
    public partial class ImageResourceExtension : IMarkupExtension
    {
        /// <summary>
        /// Source defaults to an empty string, so it is never null when no value is set in XAML.
        /// </summary>
        string source = "";
        public string Source
        {
            set
            {
                source = value;
            }
        }
    
        /// <summary>
        /// The image embedded in this assembly under the resource id Source.
        /// </summary>
        public object ProvideValue(System.IServiceProvider serviceProvider)
        {
            return ImageSource.FromResource(source, typeof(ImageResourceExtension).Assembly);
        }
    }
}
