// Stand-in for FFImageLoading (Xamarin.FFImageLoading.Forms, not served here): only the members
// calsato calls; the cached image is a plain Xamarin.Forms Image that keeps its loading placeholder.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        public static readonly BindableProperty LoadingPlaceholderProperty =
            BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage), null);

        public ImageSource LoadingPlaceholder
        {
            get { return (ImageSource)GetValue(LoadingPlaceholderProperty); }
            set { SetValue(LoadingPlaceholderProperty, value); }
        }
    }
}
