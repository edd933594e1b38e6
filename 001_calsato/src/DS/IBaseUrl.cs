/*
 * Platform contract for base URLs, and for HtmlWebViewSource objects built from a file or from
 * HTML text.
 */
using Xamarin.Forms;

namespace calsato.DS
{
    public interface IBaseUrl
    {
        string Get();
        string GetPersonal();
        HtmlWebViewSource GetHtmlWebViewSourceForFile(string filename);
        HtmlWebViewSource GetHtmlWebViewSourceString(string html);
    }
}
