using calsato.Data.ViewModel.Base;
using System.Runtime.CompilerServices;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// General result of a service call. Success says whether it worked, and Val, Count, Message
    /// and Data carry any returned values.
    /// </summary>
    public class ResultValue : ViewModelBase
    {
        #region "VARIABLES"
        /// <summary>
        /// None of the properties raise change notifications, despite the view model base class.
        /// </summary>
        bool _success;
        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }
        int _val;
        public int Val
        {
            get { return _val; }
            set { _val = value; }
        }
        int _count;
        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }
        string _message;
        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }
        object _data;
        public object Data
        {
            get { return _data; }
            set { _data = value; }
        }
        #endregion
        #region "CONSTRUCTOR"
        public ResultValue() : base() { }
        #endregion
    }
}
