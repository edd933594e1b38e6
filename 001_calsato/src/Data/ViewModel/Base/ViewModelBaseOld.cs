/*
 * A base class for view models that raises PropertyChanged. With CallerMemberName, a setter can
 * call OnPropertyChanged() and the calling property's name is passed for it.
 */
using System.Runtime.CompilerServices;

using System.ComponentModel;
using calsato.TinyIoC;

namespace calsato.Data.ViewModel.Base
{
    public class ViewModelBaseOld : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscribers the event is null, so returning early avoids a null invocation.
            if (PropertyChanged == null)
                return;
            PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
