/*
 * A XAML markup extension that turns its Source text into a file-based image source. Source is
 * set-only and is read solely by ProvideValue when the markup is evaluated.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using calsato.Utility;
namespace calsato
{
    [ContentProperty("Source")]
    public partial class ImageFileExtension : IMarkupExtension
    {
        string TAG => nameof(ImageFileExtension);
        string source = "";
        public string Source
        {
            // XAML assigns this from the attribute or element content before ProvideValue is
            // called.
            set
            {
                source = value;
            }
        }

        public ImageFileExtension()
        {

        }
    
        /// <summary>
        /// The image file named by Source, from the app's bundle.
        /// </summary>
        public object ProvideValue(System.IServiceProvider serviceProvider)
        {
            return ImageSource.FromFile(source);
        }
    }
}
