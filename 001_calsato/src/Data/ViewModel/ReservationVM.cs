using calsato.Data.Models;
using calsato.Data.ViewModel.Base;

namespace calsato.Data.ViewModel
{
    /// <summary>
    /// A park's reservation: the park and its permit, the reservation address the web API has for
    /// the park.
    /// </summary>
    public class ReservationVM : ViewModelBase
    {
        public ReservationVM(Parks park, string permitId)
        {
            Park = park;
            PermitId = permitId;
        }

        public Parks Park { get; }

        public string PermitId { get; }
    }
}
