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
            get { return _isBusy; }
            set
            {
                _isBusy = value;
                OnPropertyChanged(nameof(IsBusy));
            }
        }

        /// <summary>
        /// The app's strings (AppResource) for view models that look them up by key.
        /// </summary>
        protected static System.Resources.ResourceManager resourceManager => AppResource.ResourceManager;

        /// <summary>
        /// Set by the page: shows a message the view model has for the user (its source, its text).
        /// </summary>
        public System.Action<string, string> OnMessageLabelChanged { get; set; }

        /// <summary>
        /// Set by the page: loads the park a view model asks for (the visits, or the park's detail)
        /// and tells whether that park could be loaded.
        /// </summary>
        public System.Func<ViewModelBase, System.Threading.Tasks.Task<bool>> OnParkDetailRequest { get; set; }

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

        /// <summary>
        /// The same with the field first, as most view models call it.
        /// </summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            return SetProperty(value, ref field, propertyName);
        }

        /// <summary>
        /// The same again, under the name the event view models use.
        /// </summary>
        protected bool RaisePropertyChanged<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            return SetProperty(value, ref field, propertyName);
        }

        /// <summary>
        /// The same again, under the name the park detail uses.
        /// </summary>
        protected bool NotifyMe<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            return SetProperty(value, ref field, propertyName);
        }

        /// <summary>
        /// Raises the change of a property whose value changed inside it (e.g. a park's flag).
        /// </summary>
        protected void NotifyMe(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// The view model's log tag: its class name.
        /// </summary>
        public string GetTag()
        {
            return GetType().Name;
        }

        /// <summary>
        /// Leaves the page this view model shows, back to the page under it (ViewModelLocator.Main:
        /// in the menu's detail, the shown tab or the modal page it was opened in).
        /// </summary>
        protected void GoBack()
        {
            ViewModelLocator.Main.NavigateBack();
        }
    }
}
