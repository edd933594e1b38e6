// Stand-in for the Azure AD B2C sign-in service (the tenant's sign-in page and token endpoint),
// which is not rebuilt here. The app's own MSAL client runs as it is; this answers it at MSAL's
// extension points: the sign-in page (ICustomWebUi) and the tenant's HTTP (IMsalHttpClientFactory).
// Every sign-in yields the one test account below.
using System;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using calsato.Utility;
using Microsoft.Identity.Client;
using Microsoft.Identity.Client.Extensibility;

namespace calsato.Host
{
    /// <summary>
    /// The sign-in client the host registers for B2CConstants.BuildAuthClient: MSAL's own client on
    /// the app's B2C settings, each interactive sign-in answered by the test account's sign-in page.
    /// </summary>
    public class TestAccountSignIn : DispatchProxy
    {
        public const string Name = "Test Ranger";
        public const string Email = "test.ranger@calsato.example";
        public const string ObjectId = "7d8e9f00-1111-4222-8333-944455566677";
        public const string TenantId = "0a1b2c3d-4e5f-4061-8a7b-8c9d0e1f2a3b";

        IPublicClientApplication client;

        public static IPublicClientApplication Create()
        {
            var signIn = DispatchProxy.Create<IPublicClientApplication, TestAccountSignIn>();
            ((TestAccountSignIn)(object)signIn).client = PublicClientApplicationBuilder.Create(B2CConstants.ClientID)
                .WithB2CAuthority(B2CConstants.AuthoritySignInSignUp)
                .WithRedirectUri(B2CConstants.RedirectUri)
                .WithHttpClientFactory(new Tenant())
                .Build();
            return signIn;
        }

        /// <summary>
        /// Every call goes to MSAL's client; an interactive sign-in gets the test account's page.
        /// </summary>
        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            object result;
            try
            {
                result = targetMethod.Invoke(client, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
            var interactive = result as AcquireTokenInteractiveParameterBuilder;
            return interactive == null ? result : interactive.WithCustomWebUi(new SignInPage());
        }

        /// <summary>
        /// The sign-in page: the test account signs in at once and the page returns its code.
        /// </summary>
        class SignInPage : ICustomWebUi
        {
            public Task<Uri> AcquireAuthorizationCodeAsync(Uri authorizationUri, Uri redirectUri, CancellationToken cancellationToken)
            {
                var state = string.Empty;
                foreach (var pair in authorizationUri.Query.TrimStart('?').Split('&'))
                {
                    if (pair.StartsWith("state="))
                    {
                        state = pair.Substring("state=".Length);
                    }
                }
                FormsHost.WriteLine("[sign-in] " + Email + " signs in");
                return Task.FromResult(new Uri(redirectUri + "?code=test-account&state=" + state));
            }
        }

        /// <summary>
        /// The tenant's token endpoint: any code gives the test account's tokens. The id token is
        /// an unsigned JWT with the account's claims.
        /// </summary>
        class Tenant : IMsalHttpClientFactory
        {
            public HttpClient GetHttpClient()
            {
                return new HttpClient(new TokenEndpoint());
            }
        }

        class TokenEndpoint : HttpMessageHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                var claims = "{\"aud\":\"" + B2CConstants.ClientID + "\",\"iss\":\"https://login.microsoftonline.com/" + TenantId + "/v2.0/\","
                    + "\"iat\":" + now + ",\"nbf\":" + now + ",\"exp\":" + (now + 3600) + ",\"sub\":\"" + ObjectId + "\",\"oid\":\"" + ObjectId + "\","
                    + "\"tid\":\"" + TenantId + "\",\"name\":\"" + Name + "\",\"preferred_username\":\"" + Email + "\",\"emails\":[\"" + Email + "\"]}";
                var idToken = Base64Url("{\"alg\":\"none\",\"typ\":\"JWT\"}") + "." + Base64Url(claims) + ".";
                var json = "{\"token_type\":\"Bearer\",\"scope\":\"" + string.Join(" ", B2CConstants.Scopes) + "\",\"expires_in\":3600,\"ext_expires_in\":3600,"
                    + "\"access_token\":\"" + idToken + "\",\"refresh_token\":\"test-account-refresh\",\"id_token\":\"" + idToken + "\","
                    + "\"client_info\":\"" + Base64Url("{\"uid\":\"" + ObjectId + "\",\"utid\":\"" + TenantId + "\"}") + "\"}";
                return Task.FromResult(new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(json, Encoding.UTF8, "application/json") });
            }

            static string Base64Url(string text)
            {
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(text)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
            }
        }
    }
}
