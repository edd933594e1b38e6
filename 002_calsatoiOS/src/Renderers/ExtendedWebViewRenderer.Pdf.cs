using Foundation;
using calsato.DS;
using WebKit;
using Xamarin.Forms;

namespace calsato.iOS.Renderers
{
    /// <summary>
    /// The save-as-PDF half: the shown page becomes a PDF file in IFileService's "temp" folder.
    /// </summary>
    public partial class ExtendedWebViewRenderer
    {
        /// <summary>
        /// Handles ExtendedWebView.OnSaveAsPdf; the file is named by the event. A failure is only
        /// logged.
        /// </summary>
        private void SaveAsPdf(object sender, string fileName)
        {
            this.Log().Debug("(+) {0}.SaveAsPdf # {1}", this.GetType().FullName, fileName);
            CreatePdf(new WKPdfConfiguration(), (data, error) =>
            {
                if (error is not null || data is null)
                {
                    this.Log().Error("(!) {0}.SaveAsPdf # {1}", this.GetType().FullName, error?.LocalizedDescription);
                    return;
                }
                DependencyService.Get<IFileService>().SaveFile(fileName, data.ToArray());
                this.Log().Debug("(-) {0}.SaveAsPdf # {1}", this.GetType().FullName, fileName);
            });
        }
    }
}
