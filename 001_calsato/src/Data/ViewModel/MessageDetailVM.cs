/*
 * Holds the navigation, notification and image shown on the message detail page; each property
 * raises a change notice through SetProperty when set.
 */
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using calsato.Data.Models;
using calsato.Data.ViewModel.Base;
using calsato.Utility;
using calsato.Services;

namespace calsato.Data.ViewModel
{
    public class MessageDetailVM : ViewModelBase
    {
        private string TAG => this.GetTag();

        private INavigation _navigation;
        public INavigation Navigation
        {
            get => _navigation;
            set => SetProperty(ref _navigation, value);
        }

        private Notification _notification;
        public Notification Notification
        {
            get => _notification;
            set => SetProperty(ref _notification, value);
        }

        private ImageSource _imageSource;
        public ImageSource ImageSource
        {
            get => _imageSource;
            set => SetProperty(ref _imageSource, value);
        }

        #region -------------- Methods -----------------
        /// <summary>
        /// Init and Refresh do nothing, so the page shows only what is assigned to the properties.
        /// </summary>
        public void Init()
        {

        }

        public void Refresh()
        {

        }
        #endregion
    }
}
