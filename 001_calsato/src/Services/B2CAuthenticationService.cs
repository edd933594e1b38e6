/*
 * A lazily created singleton that wraps one MSAL public client and turns each result into a
 * UserContext. Silent calls use the first cached account. The interactive call opens the
 * sign-in/sign-up flow, using the current user's id as a login hint and a parent window from the
 * DependencyService. Sign-out removes the first cached account and returns an empty context that
 * carries any removal error instead of throwing. HandleException turns MSAL errors into an alert
 * and ignores all other exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using calsato.Data;
using calsato.Services;
using Xamarin.Forms;
using Microsoft.Identity.Client;
using calsato.Data.Models.Generic;
using calsato.DS;
using calsato.Utility;
using System.Security;

namespace calsato.Services
{
    /// <summary>
    /// Defines the <see cref="B2CAuthenticationService" />.
    /// </summary>
    public class B2CAuthenticationService
    {
        #region Fields

        /// <summary>
        /// Gets the TAG.
        /// </summary>
        string TAG { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get; }

        /// <summary>
        /// Defines the pca.
        /// </summary>
        private readonly IPublicClientApplication _pca;

        #endregion

        #region Constructors

        /// <summary>
        /// Defines the instance of this singleton class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private B2CAuthenticationService()
        {
            // The private constructor runs once, on the first access to Instance through Lazy, so
            // every method shares this client and its token cache.
            _pca = B2CConstants.BuildAuthClient();
        }

        /// <summary>
        /// Defines the lazy.
        /// </summary>
        private static readonly Lazy<B2CAuthenticationService> lazy = new Lazy<B2CAuthenticationService>(() => new B2CAuthenticationService());

        /// <summary>
        /// Gets the Instance.
        /// </summary>
        public static B2CAuthenticationService Instance { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return lazy.Value; } }

        #endregion

        #region Authentication

        #region SignInSilent

        /// <summary>
        /// The SignInSilentAsync.
        /// </summary>
        /// <returns>The <see cref="Task{UserContext}"/>.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public async Task<UserContext> SignInSilentAsync()
        {
            // If no account is cached, FirstOrDefault passes null, and the silent call throws
            // MsalUiRequiredException instead of returning.
            var accs = await _pca.GetAccountsAsync();
            var result = await _pca.AcquireTokenSilent(B2CConstants.Scopes, accs.FirstOrDefault())
                       .WithAuthority(_pca.Authority)
                       .ExecuteAsync(new System.Threading.CancellationToken());
            // Only IdToken is filled in; DisplayableId and AuthAccount stay unset on this path.
            var userContext = new UserContext();
            userContext.IdToken = result.IdToken;

            return userContext;
        }

        #endregion

        #region AcquireToken Silent
        /// <summary>
        /// The AcquireTokenSilentAsync.
        /// </summary>
        /// <returns>The <see cref="Task{UserContext}"/>.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public async Task<UserContext> AcquireTokenSilentAsync()
        {
            IEnumerable<IAccount> accounts = await _pca.GetAccountsAsync();
            // These are the same steps as SignInSilentAsync. The only difference is that this call
            // passes no cancellation token, which behaves the same as a new CancellationToken.
            AuthenticationResult result = await _pca
                .AcquireTokenSilent(B2CConstants.Scopes, accounts.FirstOrDefault())
                .WithAuthority(_pca.Authority)
                .ExecuteAsync();
            var userContext = new UserContext();
            userContext.IdToken = result.IdToken;

            return userContext;
        }

        #endregion

        #region AcquireToken Interactive

        /// <summary>
        /// The AcquireTokenInteractiveAsync.
        /// </summary>
        /// <returns>The <see cref="Task{UserContext}"/>.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public async Task<UserContext> AcquireTokenInteractiveAsync()
        {
            // The service is looked up now, but MSAL calls the lambda below only when it needs the
            // parent window.
            var parentWindowLocatorService = DependencyService.Get<IParentWindowLocatorService>();
            AuthenticationResult result = null;
            // The login hint is null when no one is signed in. Prompt.SelectAccount makes the user
            // pick an account, even one already cached.
            result = await _pca.AcquireTokenInteractive(B2CConstants.Scopes)
            .WithAuthority(B2CConstants.AuthoritySignInSignUp)
            .WithLoginHint(App.UserContext?.DisplayableId)
            .WithParentActivityOrWindow(() => parentWindowLocatorService.GetCurrentParentWindow())
            .WithSystemWebViewOptions(new SystemWebViewOptions()
            {
                iOSHidePrivacyPrompt = true
            })
            .WithPrompt(Prompt.SelectAccount)
            .ExecuteAsync();


            // MainRepo.SetUserContext stores DisplayableId as both Username and DisplayableId, and
            // IdToken as it is.
            var userContext = new UserContext();
            userContext.IdToken = result.IdToken;
            userContext.AuthAccount = result.Account;
            if (result.Account != null)
            {
                userContext.DisplayableId = result.Account.Username;
            }
            else
            {
                // When the result has no account, DisplayableId gets this fixed string, so it is
                // never null on return.
                userContext.DisplayableId = "XXXXX";
            }

            return userContext;
        }

        #endregion

        #region LogOff

        /// <summary>
        /// The SignOutAsync.
        /// </summary>
        /// <returns>The <see cref="Task{UserContext}"/>.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public async Task<UserContext> SignOutAsync()
        {
            // Only the first cached account is removed; if several are cached, the others stay.
            IEnumerable<IAccount> accounts = await _pca.GetAccountsAsync();
                Exception removeError = null;
                // A failure in RemoveAsync is caught here, so the caller always gets a signed-out
                // context and must check Error.
                try
                {
                    if (accounts.Any())
                        await _pca.RemoveAsync(accounts.FirstOrDefault());
                }
                catch(Exception e)
				{
                    removeError = e;
				}

            var userContext = new UserContext()
            {
                IdToken = null,
                DisplayableId = null
            };

            if(removeError != null)
			{
                userContext.Error = removeError;
			}

            return userContext;
        }
        #endregion

        #region Handle Exceptions

        /// <summary>
        /// The HandleException.
        /// </summary>
        /// <param name="ex">The ex<see cref="Exception"/>.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void HandleException(Exception ex)
        {
            string message;
            MsalException appEx;

            // Any exception that is not an MsalException returns with no alert.
            if (!(ex is MsalException))
                return;
            else
                appEx = ex as MsalException;

            // When the message contains authentication_canceled, nothing is shown.
            if (appEx.Message.Contains("authentication_canceled"))
            {
                return;
            }

            // When the message contains ErrorPasswordReset, the alert reports a reset. All other
            // MSAL errors show their raw message.
            if (appEx.Message.Contains(B2CConstants.ErrorPasswordReset))
            {
                message = "Password has been resored";
            }
            else if (appEx.ErrorCode == "unknown" && appEx.Message.Contains(B2CConstants.ErrorPasswordReset))
			{
                message = App.KEY_PASSWORD_RESET_SUCCESSFUL;
			}
            else
            {
                message = $"Policy Authentication error: {appEx.Message}";
            }

            // DisplayAlert is not awaited, so this method returns while the alert is still open.
            // It needs Application.Current.MainPage to be set.
            Application.Current.MainPage.DisplayAlert("B2C Error", message, "OK");
        }

        #endregion

        #endregion
    }
}
