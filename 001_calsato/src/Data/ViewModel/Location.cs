using System.Runtime.CompilerServices;
using Xamarin.Forms.Maps;
using calsato.Data.ViewModel.Base;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// Map location; IsClosed and State describe its opening status.
    /// </summary>
    public class Location : ViewModelBase
    {
        #region lifecycle
        /// <summary>
        /// Create a Location
        /// </summary>
        /// <param name="address">Location address</param>
        /// <param name="description">Location description</param>
        /// <param name="position">Lat/Lon coordinates</param>
        public Location(string address, string description, Position position)
        {
            // This overload does not take a state, so State is 0 whatever isClosed is.
            IsClosed = false;
            State = 0;
            Address = address;
            Description = description;
            Position = position;
        }

        /// <summary>
        /// Create a Location
        /// </summary>
        /// <param name="address">Location address</param>
        /// <param name="description">Location description</param>
        /// <param name="position">Lat/Lon coordinates</param>
        public Location(string address, string description, Position position, bool isClosed)
        {
            // IsClosed comes from the argument; State is still 0.
            IsClosed = isClosed;
            State = 0;
            Address = address;
            Description = description;
            Position = position;
        }

        /// <summary>
        /// Create a Location
        /// </summary>
        /// <param name="address">Location address</param>
        /// <param name="description">Location description</param>
        /// <param name="position">Lat/Lon coordinates</param>
        /// <param name="state">0 to 4 for Open Now, Opening, Closing, Closed, Unknown</param>
        public Location(string address, string description, Position position, int state)
        {
            // State 3 is the only value that marks the location closed; 0, 1, 2 and 4 all give
            // false.
            IsClosed = state == 3 ? true : false;
            State = state;
            Address = address;
            Description = description;
            Position = position;
        }
        #endregion lifecycle

        #region -------------- Properties -----------------
        public string Address { get; }
        public string Description { get; }

        private Position _position;
        public Position Position
        {
            get => _position;
            set => SetProperty(ref _position, value);
        }

        private bool _isClosed;
        public bool IsClosed
        {
            get => _isClosed;
            set => SetProperty(ref _isClosed, value);
        }

        private int _state;
        public int State
        {
            get => _state;
            set => SetProperty(ref _state, value);
        }
        #endregion

        #region ------------ Temperature query --------
        /// <summary>
        /// Placeholder keys kept as plain strings; nothing in this class reads them.
        /// </summary>
        readonly string latKey = "<lat>";
        readonly string lonKey = "<lon>";
        #endregion
    }
}
