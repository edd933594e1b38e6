using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato
{
    [ContentProperty("Text")]
    public partial class TranslateExtension : IMarkupExtension
    {
        /// <summary>
        /// Resource base name, the same one AppResource passes to its ResourceManager.
        /// </summary>
        const string ResourceId = "calsato.AppResource";
        string text = "";

        public string Text
        {
            set
            {
                text = value;
            }
        }
    
        /// <summary>
        /// The app's string under the key Text, in AppResource's culture; the key itself when
        /// there is none.
        /// </summary>
        public object ProvideValue(System.IServiceProvider serviceProvider)
        {
            return AppResource.ResourceManager.GetString(text, AppResource.Culture) ?? text;
        }
    }
}
