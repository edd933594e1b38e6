/*
 * A view model for a page that shows a PDF. The creator sets Uri to the document's address and
 * Park. BackCommand hands navigation to the base class's GoBack. Init and Refresh do nothing.
 */
using System;
using System.Windows.Input;
using calsato.Data;
using calsato.Data.Models;
using calsato.Data.ViewModel.Base;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace calsato.Data.ViewModel
{
    public class DisplayPdfVM : ViewModelBase
    {
        #region Members

        string TAG { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get; }
        private string _uri;
        private string _park;

        #endregion

        #region Properties

        /// <summary>
        /// Uri is the only value here that the page can read back; Park has only a setter.
        /// </summary>
        public string Uri { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _uri; } set { _uri = value; } }
        public string Park { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _park = value; } }

        public ICommand BackCommand { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get; }

        #endregion

        #region Constructors

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DisplayPdfVM() : base()
        {
            // BackCommand is built once, so a page bound to it sees the same command for the
            // model's whole life.
            BackCommand = new Command(Back);
        }
        #endregion

        #region Commands

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Init()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Refresh()
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private async void Back()
        {
            // Back awaits nothing, so it finishes as soon as GoBack returns.
            GoBack();
        }
        #endregion
    }
}
