using Xamarin.Forms;

namespace calsato.Resources
{
    /// <summary>
    /// One of the dictionaries App.xaml merges.
    /// </summary>
    public partial class ResourceDictionaryGridSettings : ResourceDictionary
    {
        public ResourceDictionaryGridSettings()
        {
            InitializeComponent();
        }
    }
}
