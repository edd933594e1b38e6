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
    }
}
