using System;
using System.Windows.Input;
using calsato.Data.Models;
using calsato.Data.ViewModel.Base;
using Xamarin.Forms;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// Holds a park's alert as HTML (HtmlText) and as the web view source made of it (Html).
    /// </summary>
    public class ParkAlertVM : ViewModelBase
    {
        /// <summary>
        /// The Logging for this class
        /// </summary>
        private string TAG => this.GetType().FullName;
        # region Properties

        private Parks _park;
        /// <summary>
        /// Accessor and mutator for Park
        /// </summary>
        public Parks Park { get => _park; set => _park = value; }

        private string _title;
        /// <summary>
        /// Accessor and mutator for Title
        /// </summary>
        public string Title { get => _title; set => _title = value; }

        private HtmlWebViewSource _html;
        /// <summary>
        /// Accessor and mutator for Html
        /// </summary>
        public HtmlWebViewSource Html { get => _html; set => _html = value; }

        private string _htmlText;
        /// <summary>
        /// Accessor and mutator for HtmlText
        /// </summary>
        public string HtmlText { get => _htmlText; set => _htmlText = value; }

        public ICommand BackCommand { get; }
        #endregion

        public ParkAlertVM()
        {
            BackCommand = new Command(() => Back());
        }

        /// <summary>
        /// Called to initialize the view model
        /// </summary>
        public void Init()
        {
            Refresh();
        }

        /// <summary>
        /// Called to refresh the alert information
        /// </summary>
        public void Refresh()
        {
           
            GenerateHtml();
        }

        /// <summary>
        /// Async void so the command lambda can call it; exceptions from PopAsync are not observed
        /// by the caller.
        /// </summary>
        private async void Back()
        {
            await ViewModelLocator.Main.NavigateBack();
        }

        private void GenerateHtml()
        {
            // Park must be assigned before Init or Refresh, since _park is dereferenced here and a
            // null park throws.
            System.Diagnostics.Debug.WriteLine(TAG + " Logging... GenerateHtml _park.Id: " + _park.Id);
            string html;
            // The alert text is concatenated as-is, so any markup it contains is rendered; a null
            // Alert yields "<p></p>".
            html = "<p>" + _park.Alert + "</p>";

            // Generates a raw html string
            HtmlText = html;
            Html = new HtmlWebViewSource { Html = html };
                
        }
    }
}
