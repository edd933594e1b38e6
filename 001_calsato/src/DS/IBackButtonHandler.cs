using System.Threading.Tasks;

namespace calsato.DS
{
    /// <summary>
    /// Interface for all pages, so that we can redirect back button event accordingly.
    /// If implemented HandleBackButton, return true for consuming the event yourself or to consume the event, return false
    /// </summary>
    public interface IBackButtonHandler
    {
        /// <summary>
        /// Returns a Task so a page may wait, for example on a dialog, before answering.
        /// </summary>
        Task<bool> HandleBackButton();
    }
}
