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
    }
}
