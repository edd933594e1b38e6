using calsato.Data.ViewModel.Base;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// Holds two connection flags set from outside, and the mode and message that describe them.
    /// </summary>
    public class Connectivity : ViewModelBase
    {
        #region Members

        private bool _isConnected;
        private bool _isWSReachable;

        #endregion

        #region Properties

        /// <summary>
        /// Setting these writes only the backing field and raises no change notification.
        /// </summary>
        public bool IsConnected { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _isConnected; }
        set { _isConnected = value; } }
        public bool IsWSReachable { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return _isWSReachable; }
        set { _isWSReachable = value; } }

        /// <summary>
        /// The connection mode shown to the user (built-in, online or offline) and, when offline,
        /// the message that goes with it.
        /// </summary>
        public string Status { get; set; }
        public string Message { get; set; }

        #endregion

        #region Constructors

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Connectivity() : base()
        {
        }
        #endregion
    }
}
