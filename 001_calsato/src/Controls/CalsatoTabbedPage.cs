/*
 * Tabbed page with a white body, a dark blue tab bar and white tab text.
 */
using Xamarin.Forms;

namespace calsato.Controls
{
    public class CalsatoTabbedPage : TabbedPage
    {
        public CalsatoTabbedPage()
		{
            BackgroundColor = Color.White;
            BarBackgroundColor = Color.FromRgb(10, 53, 98);
            BarTextColor = Color.White;
        }
    }
}
