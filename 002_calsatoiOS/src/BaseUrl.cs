/*
 * Gives the shared code the folders for HTML content: the read-only app bundle for web pages and
 * the Personal folder for the app's own files. It also gives HtmlWebViewSource objects whose
 * BaseUrl is the bundle.
 */
using System;
using System.IO;
using Foundation;
using calsato.DS;
using calsato.iOS;
using Xamarin.Forms;

[assembly: Dependency(typeof(BaseUrl))]
namespace calsato.iOS
{
    public class BaseUrl : IBaseUrl
    {
        static string SubDirectory;

        /// <summary>
        /// Web content is read from the app bundle.
        /// </summary>
        public string Get()
        {
            return NSBundle.MainBundle.BundlePath;
        }

        /// <summary>
        /// On iOS the Personal special folder is the app's Documents folder.
        /// </summary>
        public string GetPersonal()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        /// <summary>
        /// A missing file gives an empty page.
        /// </summary>
        public HtmlWebViewSource GetHtmlWebViewSourceForFile(string filename)
        {
            // Get() is both the folder the file is read from and the page's BaseUrl, so relative
            // links and images in the HTML resolve inside the bundle.
            var path = Path.Combine(Get(), filename);
            var html = File.Exists(path) ? File.ReadAllText(path) : string.Empty;
            return new HtmlWebViewSource { Html = html, BaseUrl = Get() };
        }

        public HtmlWebViewSource GetHtmlWebViewSourceString(string html)
        {
            return new HtmlWebViewSource { Html = html, BaseUrl = Get() };
        }
    }
}
