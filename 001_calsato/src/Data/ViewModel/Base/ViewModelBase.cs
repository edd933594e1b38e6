using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace calsato.Data.ViewModel.Base
{
    /// <summary>
    /// Base for all view models here. IsBusy raises its change on every set, even when the value is
    /// the same.
    /// </summary>
    public class ViewModelBase : ExtendedBindableObject
    {
        private bool _isBusy;

        public bool IsBusy
        {
            set
            {
                _isBusy = value;
                OnPropertyChanged(nameof(IsBusy));
            }
        }

        /// <summary>
        /// Stores the value and raises its change when it differs from the stored one.
        /// </summary>
        protected bool SetProperty<T>(T value, ref T field, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            return SetProperty(value, ref field, propertyName);
        }

        /// <summary>
        /// The log tag of this view model: its class name.
        /// </summary>
        protected string GetTag()
        {
            return GetType().Name;
        }
    }
}
