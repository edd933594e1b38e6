using Plugin.Connectivity;
using System.Runtime.CompilerServices;
using Microsoft.Identity.Client;
using Xamarin.Forms;

namespace calsato.Utility
{
    /// <summary>
    /// Sign-in settings for Azure AD B2C. Each authority is the shared base address followed by one
    /// policy name.
    /// </summary>
    public static class B2CConstants
    {

        // Azure AD B2C Coordinates
        private static readonly string TenantName = "ExampleParksTenant";
        private static readonly string TenantId = $"{TenantName}.onmicrosoft.com";
        public static readonly string ClientID = ApiKeys.B2CClientID;
        public static readonly string PolicySignInSignUp = "B2C_1_StateParksUserFlow";
        public static readonly string PolicyResetPassword = $"B2C_1_ResetPassword";
        public static readonly string PolicyEditProfile = $"b2c_1_edit_profile_v2";

        // Used for keychain access group when using iOS application
        public static readonly string IosKeychainSecurityGroup = "";

        // Where the sign-in page returns to the app
        public static readonly string RedirectUri = $"msal{ClientID}://auth";

        // B2C's error code of the "forgot your password?" link on the sign-in page
        public static readonly string ErrorPasswordReset = "AADB2C90118";

        private static readonly string[] scopes = { $"User.Read", $"Park.All" }; // e.g. read api
        private static readonly string authorityBase = $"https://login.microsoftonline.com/tfp/{TenantId}/";
        public static string AuthoritySignInSignUp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => $"{authorityBase}{PolicySignInSignUp}";
        }

        public static string AuthorityPasswordReset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => $"{authorityBase}{PolicyResetPassword}";
        }

        public static string AuthorityEditProfile
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => $"{authorityBase}{PolicyEditProfile}";
        }

        /// <summary>
        /// Returns the same array instance on every call, so changing an element changes the scopes
        /// seen by every later caller.
        /// </summary>
        public static string[] Scopes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => scopes; 
        }

        /// <summary>
        /// The sign-in client (MSAL) on the sign-in/sign-up policy. A platform without the B2C
        /// sign-in page registers its own client in the DependencyService, which is used instead.
        /// </summary>
        public static IPublicClientApplication BuildAuthClient()
        {
            return DependencyService.Get<IPublicClientApplication>() ?? PublicClientApplicationBuilder.Create(ClientID)
                .WithB2CAuthority(AuthoritySignInSignUp)
                .WithIosKeychainSecurityGroup(IosKeychainSecurityGroup)
                .WithRedirectUri(RedirectUri)
                .Build();
        }
    } // class B2CConstants
} // namespace calsato.Utility
