/*
 * Shows one download entry. Write-only properties push a title, message, progress value and
 * last-item flag into the named XAML elements.
 */
using Rg.Plugins.Popup.Extensions;
using calsato.Views.Downloads;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace calsato.Controls
{
    public partial class DownloadView : ContentView
    {
        public DownloadView()
        {
            InitializeComponent();
        }
        public string Title
        {
            set => Label.Text = value;
        }
        public string Message
        {
            set => Description.Text = value;
        }
        public int Status
        {
            set => Progress.Progress = value;
        }
        public bool IsLast
        {
            // The divider below an entry is hidden for the last one.
            set => Divider.IsVisible = !value;
        }
    }
}
