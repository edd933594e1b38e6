/*
 * A bindable holder for an integer and a string, each raising its own change when set.
 */
using calsato.Data.ViewModel.Base;

namespace calsato.Data.ViewModel.Misc
{
    public class GenericVM : ViewModelBase
    {
        private int val;
        private string strVal;

        public int Val
        {
            get { return val; }
            set
            {
                val = value;
                OnPropertyChanged(nameof(Val));
                // Views bound to StrVal are told to re-read it, although setting Val leaves its
                // stored text unchanged.
                OnPropertyChanged(nameof(StrVal));
            }
        }

        public string StrVal
        {
            get { return strVal; }
            set
            {
                strVal = value;
                OnPropertyChanged(nameof(StrVal));
            }
        }
    }
}
