using calsato.Data.ViewModel.Base;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// Holds two connection flags set from outside; the properties are write-only.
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
        set { _isConnected = value; } }
        public bool IsWSReachable { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { _isWSReachable = value; } }

        #endregion

        #region Constructors

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Connectivity() : base()
        {
        }
        #endregion
    }
}
