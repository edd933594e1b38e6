/*
 * A modal page's view model that holds a park, or only a park name, and offers two commands. Close
 * pops the top modal page. ShowPark depends on what was set: with a park, it either opens another
 * CheckedIn page for that park or returns from one; with only a name, it looks the park up and
 * opens its detail page. The creator sets Park, Name and FromPark through object initialisers.
 * Init and Refresh do nothing.
 */
using System;
using System.Linq;
using System.Windows.Input;
using calsato.Data;
using calsato.Data.Models;
using calsato.Data.ViewModel.Base;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Maps;
using System.Diagnostics;
using calsato.Views.Passport;
using calsato.Views.Tabbed;

namespace calsato.Data.ViewModel
{
    public class CheckedInVM : ViewModelBase
    {
        #region Members

        string TAG { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get; }
        /// <summary>
        /// When this is null, ShowPark goes by _name instead.
        /// </summary>
        private Parks _park;
        private string _name;
        /// <summary>
        /// Only true is ever tested, so null and false behave the same here.
        /// </summary>
        private bool? _fromPark;

        #endregion

        #region Properties

        /// <summary>
        /// Park has only a setter; its value is read solely inside ShowPark.
        /// </summary>
        public Parks Park { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _park = value; } }
        public string Name { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _name; }
        set { _name = value; } }
        public bool? FromPark { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _fromPark = value; } }

        public ICommand CloseCommand { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get; }
        public ICommand ShowParkCommand { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get; }

        #endregion

        #region Constructors

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CheckedInVM() : base()
        {
            // Both commands are created once, in the constructor, so a binding keeps the same
            // instances for the model's whole life.
            CloseCommand = new Command(Close);
            ShowParkCommand = new Command(ShowPark);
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
        private async void Close()
        {
            // This pops whatever modal page is on top of the app's main page, without checking
            // which page that is.
            await Application.Current.MainPage.Navigation.PopModalAsync();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private async void ShowPark()
        {
            System.Diagnostics.Debug.WriteLine("ShowPark");
            // Example: a page built with Park set and FromPark left null takes this branch and
            // pushes a copy flagged FromPark = true. From that copy, ShowPark takes the next
            // branch and pops, so the stack grows by at most one page.
            if (_park != null && _fromPark != true) // return back to park activities
            {
                // Name is copied from the park, so the new page's model can show it without
                // reading Park.
                await Application.Current.MainPage.Navigation.PushModalAsync(new CheckedIn(new CheckedInVM { Park = _park, Name = _park.Name, FromPark = true }));
            }
            else if (_park != null && _fromPark == true)
			{
                Application.Current.MainPage.Navigation.PopModalAsync();
			}
            else if (_name != null)
            {
                // The named park's activities are its detail page. With no park of that name
                // the park is null and the call throws.
                var park = App.Connection.Table<Parks>().FirstOrDefault(x => x.Name == _name);
                await TabMap.GotoDetail(park);
            }
        }
        #endregion
    }
}
