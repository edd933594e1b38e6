using System.Linq;
using System.Threading.Tasks;
using calsato.Data.Common;
using calsato.Utility;
using Flurl.Http;

namespace calsato.Data.ViewModel
{
    public partial class EmailVM
    {
        /// <summary>
        /// Signs the address up for the email updates: the parks department's topics
        /// (DepartmentTopics), and the foundation's (FoundationTopics) when allowed. The page closes
        /// once the web API took it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private async Task Submit()
        {
            try
            {
                await UrlAddSubscription.PostJsonAsync(new
                {
                    key = Key,
                    email = _emailAddress,
                    topics = _allowFoundationEmails ? FoundationTopics.Concat(DepartmentTopics) : DepartmentTopics
                });
                AppResource.EmailSignedUp.Toast();
                GoBack();
            }
            catch (FlurlHttpException ex)
            {
                Logger.Error(nameof(EmailVM), "Sign-up failed: {0}", ex.Message);
                AppResource.EmailSignUpFailed.Toast();
            }
        }
    }
}
