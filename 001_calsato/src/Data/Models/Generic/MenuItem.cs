/*
 * A menu entry read from JSON: a label, a link, a separate link under "urlAndroid" and a page
 * class name, each set through ViewModelBase.SetProperty.
 */
using Xamarin.Forms;
using Newtonsoft.Json;
using calsato.Data.ViewModel.Base;


namespace calsato.Data.Models.Generic
{
    public class MenuItem : ViewModelBase
    {
        private string _label;
        private string _url;
        private string _urlAndroid;
        private string _pageClass;

        [JsonProperty("label")]
        public string Label
        {
            get { return _label; }
            set { SetProperty(value, ref _label); }
        }

        [JsonProperty("url")]
        public string Url
        {
            get { return _url; }
            set { SetProperty(value, ref _url); }
        }

        /// <summary>
        /// Kept apart from Url; this model does not choose which of the two links to use.
        /// </summary>
        [JsonProperty("urlAndroid")]
        public string UrlAndroid
        {
            get { return _urlAndroid; }
            set { SetProperty(value, ref _urlAndroid); }
        }

        /// <summary>
        /// PageClass stays a string here; nothing in this class turns it into a page.
        /// </summary>
        [JsonProperty("pageClass")]
        public string PageClass
        {
            get { return _pageClass; }
            set { SetProperty(value, ref _pageClass); }
        }

    }
}
