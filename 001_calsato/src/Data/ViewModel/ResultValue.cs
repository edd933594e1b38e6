using System;
using System.Net;
using calsato.Data.ViewModel.Base;
using calsato.Globals;
using calsato.Utility;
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
        /// <summary>
        /// Outcome of a web service pull; Success follows it (every state but Error succeeded).
        /// </summary>
        public enum Status { Error, NotModified, OK, NoItems }
        public Status status;

        /// <summary>
        /// Response body and HTTP status code of the call.
        /// </summary>
        public string value;
        public int statusCode;

        /// <summary>
        /// Set when the call failed on the client side, so a batch of calls should stop.
        /// </summary>
        public bool isErrorNotice;
        #endregion
        #region "CONSTRUCTOR"
        public ResultValue() : base() { }

        /// <summary>
        /// A result in the named state, e.g. nameof(Status.Error).
        /// </summary>
        public ResultValue(string state, Exception ex = null) : base()
        {
            Status parsed;
            Set(Enum.TryParse(state, out parsed) ? parsed : Status.Error, state, ex: ex);
        }

        /// <summary>
        /// A result from an HTTP exchange: its status code text (or the client-error marker), body
        /// and reason phrase.
        /// </summary>
        public ResultValue(string code, string body, string reason) : base()
        {
            int.TryParse(code, out statusCode);
            isErrorNotice = code == GlobalsTx.ToastMessageErrorClient;
            Set(statusCode >= 200 && statusCode < 300 ? Status.OK : Status.Error, reason, value: body);
        }
        #endregion
        #region "METHODS"
        public void Set(Status state, string message = null, HttpStatusCode? statusCode = null, Exception ex = null, string TAG = null, string value = null, object item = null)
        {
            status = state;
            Success = state != Status.Error;
            if (message != null) Message = message;
            if (statusCode != null) this.statusCode = (int)statusCode;
            if (value != null) this.value = value;
            if (item != null) Data = item;
            if (ex != null)
            {
                Message = message + ": " + ex.Message;
                Logger.Error(TAG ?? nameof(ResultValue), "{0}", Message);
            }
        }

        public void Error(string methodName, Exception ex = null)
        {
            Set(Status.Error, methodName, ex: ex);
        }

        public bool IsNoError()
        {
            return status != Status.Error;
        }
        #endregion
    }
}
