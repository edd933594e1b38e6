using calsato.Utilities;
using Xamarin.Forms;

namespace calsato.Controls
{
    /// <summary>
    /// The overview section of a park's detail: its text, laid out to fit.
    /// </summary>
    public class OverviewView : StackLayout
    {
        /// <summary>
        /// Measures the section again so that its height fits its text; relayout (as the page
        /// appears) also lays its children out again.
        /// </summary>
        public void UpdateHeight(bool relayout = false)
        {
            InvalidateMeasure();
            if (relayout) ForceLayout();
        }

        /// <summary>
        /// The overview text with its line breaks as HTML breaks, as the HTML label shows them.
        /// </summary>
        public string WrapText(string text)
        {
            return text == null ? null : AppUtils.ReplaceCarriageReturns(text);
        }
    }
}
