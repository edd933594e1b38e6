// This machine's stand-in for the iOS head's BaseUrl (IBaseUrl).
using System;
using System.IO;
using calsato.DS;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace calsato.Host
{
    /// <summary>
    /// Web content is read from the app data folder, as the iOS head reads it from its bundle.
    /// </summary>
    public class BaseUrl : IBaseUrl
    {
        public string Get()
        {
            return FileSystem.AppDataDirectory;
        }

        public string GetPersonal()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        }

        public HtmlWebViewSource GetHtmlWebViewSourceForFile(string filename)
        {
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
